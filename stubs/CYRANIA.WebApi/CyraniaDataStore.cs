// Stand-in for the CYRANIA web API, which cannot be had here.
// ICyraniaDataStore in memory: every call works on the data loaded at start; rule breaks throw the CYRANIA.Shared error types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.Shared;
using CYRANIA.Shared.Model;
using CYRANIA.Shared.ReturnServiceError;
using Microsoft.AspNetCore.Http;
using Reason = CYRANIA.Shared.ReturnServiceError.ValidationException.ValidationExceptionReason;
using Entry = CYRANIA.Shared.ReturnServiceError.ValidationException.ValidationExceptionEntry;

namespace CYRANIA.WebApi
{
    /// <summary>
    /// Made for one request (its context goes into the errors); the caller keeps one call at a time
    /// on the shared data.
    /// </summary>
    public class CyraniaDataStore : ICyraniaDataStore
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private static readonly string[] DayNames =
        {
            "Sonntag", "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag"
        };

        private readonly CyraniaData _data;
        private readonly HttpContext _context;

        public CyraniaDataStore(CyraniaData data, HttpContext context)
        {
            _data = data;
            _context = context;
        }

        private Limits Limits => _data.File.Limits;

        private static DateTime Today => CyraniaData.Today;

        #region Login and person

        public Task<object> GetCustomerData(string version)
        {
            // The app sends every later call to the customer's Url: this server, as the request reached it.
            var url = _context == null ? "" : _context.Request.Scheme + "://" + _context.Request.Host + "/";
            return Done(_data.File.Customers.Select(c => new CustomerData { Customer = c, Url = url }).ToList());
        }

        public Task<object> GetLogin(string username, string password, string version)
        {
            var person = _data.File.Personen.FirstOrDefault(p =>
                string.Equals(p.UserName, username, StringComparison.OrdinalIgnoreCase) && p.Password == password);
            if (person == null)
            {
                throw LoginFailed();
            }

            var minimum = person.MinAppVersion ?? Limits.MinAppVersion;
            if (!Version.TryParse(version ?? "", out var sent) || sent < Version.Parse(minimum))
            {
                throw Refused("Die App-Version " + version + " ist veraltet, nötig ist mindestens " + minimum
                    + ". Bitte die App aktualisieren.", Code.LoginVersionFailed);
            }

            return Done(person.PerId);
        }

        public Task<bool> CheckPwd(int perId, string passwd)
        {
            return Task.FromResult(FindPerson(perId, passwd) != null);
        }

        public Task<object> SetPwd(int perId, string password, string newPassword)
        {
            var person = Authenticate(perId, password);
            if (string.IsNullOrWhiteSpace(newPassword))
            {
                throw new ValidationException(nameof(newPassword), Reason.Missing, _context);
            }

            person.Password = newPassword;
            return Done(true);
        }

        public Task<object> UpdatePerMobileInfo(int perId, string passwd, PerMobileInfo info)
        {
            Authenticate(perId, passwd);
            if (info == null)
            {
                throw new ValidationException(nameof(info), Reason.Missing, _context);
            }

            _data.MobileInfos.Add(new PerMobileInfo
            {
                PerMobileInfoId = _data.MobileInfos.Count + 1,
                PerId = perId,
                DeviceVersion = info.DeviceVersion,
                Date = info.Date == default(DateTime) ? DateTime.Now : info.Date
            });
            return Done(true);
        }

        #endregion

        #region Hours

        public Task<object> GetWeekData(int perId, string passwd, DateTime datum)
        {
            var person = Authenticate(perId, passwd);
            var monday = CyraniaData.Day(datum).AddDays(-(((int)datum.DayOfWeek + 6) % 7));
            var week = new List<WeekData>();
            for (var i = 0; i < 7; i++)
            {
                var day = monday.AddDays(i);
                var bookings = BookingsOn(perId, day);
                week.Add(new WeekData
                {
                    Date = day,
                    Day = DayNames[(int)day.DayOfWeek],
                    Stunden = bookings.Sum(b => b.AnzahlStd).ToString("0.00", Invariant),
                    Anzahl = bookings.Count,
                    SollStd = TargetHours(person, day),
                    Input = day <= Today,
                    TextFarbe = DayColor(perId, day, bookings)
                });
            }
            return Done(week);
        }

        public Task<object> GetDayData(int perId, string password, DateTime datum)
        {
            Authenticate(perId, password);
            var bookings = BookingsOn(perId, datum);
            return Done(bookings.Select(b => ToDayData(b, bookings)).ToList());
        }

        /// <summary>
        /// The booking with its names resolved and the hours of its day on the same subproject.
        /// </summary>
        private DayData ToDayData(Booking b, List<Booking> dayBookings)
        {
            var project = FindProject(b.ProjektId);
            return new DayData
            {
                StdId = b.StdId,
                Projektnummer = project?.Projektnummer,
                Projektname = project?.Projektname,
                Teilprojektname = _data.FindStructure(b.ProjektstruktId, out _)?.Teilprojektname,
                Abschnitt = NameOf(_data.File.Abschnitte, b.ProjektabschnittId),
                Arbeitsart = NameOf(_data.File.Arbeitsarten, b.ArbeitsartId),
                Bemerkung = b.Bemerkung,
                Anzahl = b.AnzahlStd,
                StundenSummeTeilprojekt = dayBookings.Where(o => o.ProjektstruktId == b.ProjektstruktId).Sum(o => o.AnzahlStd),
                Mittagessen = b.Mittag,
                Freigabe = b.Freigabe,
                StdAbsentzfreigabe = b.AbsenzFreigabe,
                Textfarbe = BookingColor(b)
            };
        }

        public Task<object> GetStdData(int perId, string pwd, int? stdId, DateTime datum)
        {
            Authenticate(perId, pwd);
            if (stdId.HasValue && stdId.Value != 0)
            {
                return Done(ToStdData(FindBooking(perId, stdId.Value, nameof(stdId))));
            }

            // A new booking starts with the choices of the person's latest one.
            var latest = _data.Bookings.Where(b => b.PerId == perId)
                .OrderByDescending(b => b.Datum).ThenByDescending(b => b.StdId).FirstOrDefault();
            var std = new StdData { Datum = CyraniaData.Day(datum), Bemerkung = "", Textfarbe = Color.White };
            if (latest != null)
            {
                std.ProjektId = latest.ProjektId;
                std.ProjektstruktId = latest.ProjektstruktId;
                std.ProjektabschnittId = latest.ProjektabschnittId;
                std.ArbeitsartId = latest.ArbeitsartId;
                std.ProjektArtikelId = latest.ProjektArtikelId;
                std.ArtikelIdMobilie = latest.ArtikelIdMobilie;
            }
            return Done(std);
        }

        public Task<object> SetStdData(int perId, string password, StdData para)
        {
            var person = Authenticate(perId, password);
            if (para == null)
            {
                throw new ValidationException(nameof(para), Reason.Missing, _context);
            }

            Booking existing = null;
            if (para.StdId != 0)
            {
                existing = FindBooking(perId, para.StdId, nameof(StdData.StdId));
                if (existing.Freigabe)
                {
                    throw Refused("Die Buchung ist freigegeben und kann nicht mehr geändert werden.", Code.NotSuccessful);
                }
            }

            var day = CyraniaData.Day(para.Datum);
            var errors = new List<Entry>();
            if (day > Today)
            {
                errors.Add(NewEntry(nameof(StdData.Datum), Reason.Invalid));
            }
            CheckChoices(person, para, errors);

            var bookedBefore = BookingsOn(perId, day).Where(b => b.StdId != para.StdId).Sum(b => b.AnzahlStd);
            if (para.AnzahlStd <= 0)
            {
                errors.Add(NewEntry(nameof(StdData.AnzahlStd), Reason.MinimumValueExceeded));
            }
            else if (bookedBefore + para.AnzahlStd > Limits.MaxHoursPerDay)
            {
                // The matching value is what may still be booked on that day.
                var left = Math.Round(Math.Max(0, Limits.MaxHoursPerDay - bookedBefore), 2);
                errors.Add(NewEntry(nameof(StdData.AnzahlStd), Reason.MaximumValueExceeded, left.ToString(Invariant)));
            }

            var remark = para.Bemerkung ?? "";
            if (remark.Length > Limits.MaxRemarkLength)
            {
                errors.Add(NewEntry(nameof(StdData.Bemerkung), Reason.MaximumValueExceeded, remark.Substring(0, Limits.MaxRemarkLength)));
            }
            if (para.KmPrivat < 0)
            {
                errors.Add(NewEntry(nameof(StdData.KmPrivat), Reason.MinimumValueExceeded, "0"));
            }
            if (para.KmGeschaeft < 0)
            {
                errors.Add(NewEntry(nameof(StdData.KmGeschaeft), Reason.MinimumValueExceeded, "0"));
            }
            if (errors.Count > 0)
            {
                throw new ValidationException(_context, errors.ToArray());
            }

            var booking = existing ?? new Booking { PerId = perId, StdId = ++_data.LastStdId };
            booking.Datum = day;
            booking.ProjektId = para.ProjektId;
            booking.ProjektstruktId = para.ProjektstruktId;
            booking.ProjektabschnittId = para.ProjektabschnittId;
            booking.ArbeitsartId = para.ArbeitsartId;
            booking.ProjektArtikelId = para.ProjektArtikelId;
            booking.AnzahlStd = para.AnzahlStd;
            booking.Mittag = para.Mittag;
            booking.KmPrivat = para.KmPrivat;
            booking.KmGeschaeft = para.KmGeschaeft;
            booking.Bemerkung = remark;
            booking.ArtikelIdMobilie = para.ArtikelIdMobilie;
            booking.Freigabe = false;
            // An absence waits for its approval again after every change.
            booking.AbsenzFreigabe = (byte)(IsAbsence(para.ArbeitsartId) ? FreigabeStatus.NichtErteilt : FreigabeStatus.NichtErforderlich);
            if (existing == null)
            {
                _data.Bookings.Add(booking);
            }

            var saved = ToStdData(booking);
            saved.ReturnCode = Code.Successful;
            saved.Id = booking.StdId;
            return Done(saved);
        }

        public Task<object> DeleteStd(int perId, string password, int stdId)
        {
            Authenticate(perId, password);
            var booking = FindBooking(perId, stdId, nameof(stdId));
            if (booking.Freigabe)
            {
                throw Refused("Die Buchung ist freigegeben und kann nicht gelöscht werden.", Code.NotSuccessful);
            }

            _data.Bookings.Remove(booking);
            return Done(true);
        }

        public Task<object> IsPerControllingHoursCritical(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            var missing = 0;
            for (var day = Today.AddDays(-Limits.CriticalWindowDays); day < Today; day = day.AddDays(1))
            {
                if (_data.IsWorkday(perId, day) && BookingsOn(perId, day).Count == 0)
                {
                    missing++;
                }
            }
            return Done(missing > Limits.AllowedMissingWorkdays);
        }

        #endregion

        #region Lists

        public Task<object> GetProjekte(int perId, string passwd)
        {
            var person = Authenticate(perId, passwd);
            return Done(ProjectsOf(person).Select(p => new ProjektData
            {
                ProjektId = p.ProjektId,
                Projektnummer = p.Projektnummer,
                Projektname = p.Projektname
            }).ToList());
        }

        public Task<object> GetProjektstrukturen(int perId, string passwd, int projektId)
        {
            var person = Authenticate(perId, passwd);
            var project = ProjectsOf(person).FirstOrDefault(p => p.ProjektId == projektId)
                ?? throw new ValidationException(nameof(projektId), Reason.Invalid, _context);
            return Done(project.Teilprojekte.Select(s => new ProjektstrukturData
            {
                TeilprojektId = s.TeilprojektId,
                Teilprojektname = s.Teilprojektname
            }).ToList());
        }

        public Task<object> GetAbschnitte(int perId, string passwd, int projstruktId)
        {
            var structure = StructureOf(Authenticate(perId, passwd), projstruktId, nameof(projstruktId));
            return Done(structure.Abschnitte.Select(a => new AbschnittData
            {
                ProjektabschnittId = a.AbschnittId,
                Projektabschnittname = NameOf(_data.File.Abschnitte, a.AbschnittId)
            }).ToList());
        }

        public Task<object> GetArbeitsarten(int perId, string pwd, int abschnittId, int projstruktId)
        {
            var section = SectionOf(Authenticate(perId, pwd), projstruktId, abschnittId);
            return Done(section.Arbeitsarten.Select(w => new ArbeitsartData
            {
                ArbeitsartId = w.ArbeitsartId,
                Arbeitsartname = NameOf(_data.File.Arbeitsarten, w.ArbeitsartId)
            }).ToList());
        }

        public Task<object> GetProjektArtikel(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId)
        {
            var section = SectionOf(Authenticate(perId, passwd), projstruktId, abschnittId);
            var workType = section.Arbeitsarten.FirstOrDefault(w => w.ArbeitsartId == arbeitsartId)
                ?? throw new ValidationException(nameof(arbeitsartId), Reason.Invalid, _context);
            return Done(workType.ArtikelIds.Select(id => new ProjektArtikelData
            {
                ProjektArtikelId = id,
                ProjektArtikelName = NameOf(_data.File.Artikel, id)
            }).ToList());
        }

        public Task<object> GetMobilien(int perId, string passwd)
        {
            Authenticate(perId, passwd);
            return Done(_data.File.Mobilien.ToList());
        }

        public Task<object> GetLieferort(int perId, string passwd)
        {
            Authenticate(perId, passwd);
            return Done(_data.File.Lieferorte.ToList());
        }

        public Task<object> GetConfigVisibilityDatas(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            return Done(_data.File.Visibility.ToList());
        }

        public Task<object> SetOrder(int perId, string passwd, OrderData data)
        {
            var person = Authenticate(perId, passwd);
            if (data == null)
            {
                throw new ValidationException(nameof(data), Reason.Missing, _context);
            }

            StructureOf(person, data.ProjektStrukturId, nameof(OrderData.ProjektStrukturId));
            _data.Orders.Add(new StoredOrder { PerId = perId, Order = data });
            return Done(true);
        }

        #endregion

        #region Holidays

        public Task<object> GetCanFerienBook(int perId, string passwd)
        {
            return Done(Authenticate(perId, passwd).CanBookHolidays);
        }

        public Task<object> SetFerien(int perId, string password, FerienData data)
        {
            var person = Authenticate(perId, password);
            if (!person.CanBookHolidays)
            {
                throw Refused("Momentan können keine Ferien gebucht werden. Bitte beim Sekretariat melden.", Code.SetFerienNotAllowed);
            }
            if (data == null)
            {
                throw new ValidationException(nameof(data), Reason.Missing, _context);
            }

            var from = CyraniaData.Day(data.From);
            var to = CyraniaData.Day(data.To);
            if (from > to)
            {
                throw new ValidationException(nameof(FerienData.To), Reason.Invalid, _context);
            }

            var overlap = _data.Holidays.FirstOrDefault(h => h.PerId == perId && h.Status != FreigabeStatus.Verweigert
                && h.From.Date <= to && from <= h.To.Date);
            if (overlap != null)
            {
                throw Refused("Vom " + overlap.From.ToString("dd.MM.yyyy") + " bis " + overlap.To.ToString("dd.MM.yyyy")
                    + " sind bereits Ferien eingetragen.", Code.SetFerienOverwrite);
            }

            var asked = WeekdayCount(from, to);
            var left = HolidayDaysLeft(person);
            if (asked > left)
            {
                throw Refused("Es sind " + asked + " Ferientage beantragt, übrig sind nur " + left.ToString(Invariant) + ".",
                    Code.SetFerienToBig);
            }

            _data.Holidays.Add(new Holiday { PerId = perId, From = from, To = to, Status = FreigabeStatus.NichtErteilt });
            return Done(true);
        }

        public Task<object> GetFerienFromTo(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            return Done(_data.Holidays.Where(h => h.PerId == perId).OrderBy(h => h.From).Select(h => new FerienTagModel
            {
                From = h.From.ToString("dd.MM.yyyy"),
                To = h.To.ToString("dd.MM.yyyy"),
                FreigabeStatus = h.Status
            }).ToList());
        }

        public Task<object> GetSaldoData(int perId, string password)
        {
            var person = Authenticate(perId, password);
            // Flexitime: hours booked less target hours over the past days of the window.
            var glaz = 0.0;
            for (var day = Today.AddDays(-Limits.FlexitimeDaysBack); day < Today; day = day.AddDays(1))
            {
                glaz += BookingsOn(perId, day).Sum(b => b.AnzahlStd) - TargetHours(person, day);
            }
            return Done(new SaldoModel
            {
                ReturnCode = Code.Successful,
                ferien = HolidayDaysLeft(person),
                glaz = Math.Round(glaz, 2)
            });
        }

        #endregion

        #region Events and documents

        public Task<object> GetEventsDataViews(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            var views = new List<EventsDataView>();
            foreach (var e in _data.File.Events)
            {
                foreach (var invitation in e.Invitations.Where(i => i.PerId == perId))
                {
                    views.Add(new EventsDataView
                    {
                        EventId = e.EventId,
                        EventName = e.EventName,
                        EventDate = _data.EventDates[e.EventId],
                        EventDeadlineDate = _data.EventDeadlines[e.EventId],
                        EventInfo = e.Info,
                        EventPdf = PdfOrNull(e.Pdf),
                        EventPdfAdditive = PdfOrNull(e.PdfAdditive),
                        PerId = perId,
                        EventPerId = invitation.EventPerId,
                        EventIsRegister = invitation.Answer,
                        EventPerComment = invitation.Comment
                    });
                }
            }
            return Done(views);
        }

        public Task<object> UpdateEventPer(int perId, string pwd, EventsPerData eventsPerData)
        {
            Authenticate(perId, pwd);
            if (eventsPerData == null)
            {
                throw new ValidationException(nameof(eventsPerData), Reason.Missing, _context);
            }

            var e = _data.File.Events.FirstOrDefault(o => o.Invitations.Any(i => i.EventPerId == eventsPerData.EventPerId && i.PerId == perId))
                ?? throw new ValidationException(nameof(EventsPerData.EventPerId), Reason.Invalid, _context);
            var invitation = e.Invitations.First(i => i.EventPerId == eventsPerData.EventPerId);
            // As in the app: an answer can no longer be changed once the deadline has passed.
            var deadline = _data.EventDeadlines[e.EventId];
            if (invitation.Answer.HasValue && deadline.HasValue && deadline.Value < Today)
            {
                throw Refused("Die Anmeldefrist ist vorbei.", Code.NotSuccessful);
            }

            invitation.Answer = eventsPerData.EventIsRegister;
            invitation.Comment = eventsPerData.EventPerComment;
            invitation.AnswerDate = eventsPerData.Date == default(DateTime) ? Today : eventsPerData.Date;
            return Done(true);
        }

        public Task<object> IsEventControllingHoursCritical(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            return Done(_data.File.Events.Any(e => _data.EventDeadlines[e.EventId] < Today
                && e.Invitations.Any(i => i.PerId == perId && !i.Answer.HasValue)));
        }

        public Task<object> GetVPdfDoks(int perId, string pwd)
        {
            Authenticate(perId, pwd);
            return Done(DocumentsOf(perId).Select(d => new VPdfDok
            {
                PdfdokId = d.PdfdokId,
                PdfdokName = d.PdfdokName,
                PdfdokType = d.PdfdokType,
                Datum = Today.AddDays(d.DateDay)
            }).ToList());
        }

        public Task<object> GetPdfFromDoksById(int perId, string pwd, int pdfDokId)
        {
            Authenticate(perId, pwd);
            var document = DocumentsOf(perId).FirstOrDefault(d => d.PdfdokId == pdfDokId)
                ?? throw new ValidationException(nameof(pdfDokId), Reason.Invalid, _context);
            return Done(_data.Pdfs[document.File]);
        }

        #endregion

        #region Helpers

        private static Task<object> Done(object result)
        {
            return Task.FromResult(result);
        }

        private Person FindPerson(int perId, string passwd)
        {
            return _data.File.Personen.FirstOrDefault(p => p.PerId == perId && passwd != null && p.Password == passwd);
        }

        /// <summary>
        /// CheckPwd as every call does it first: the person, or a LoginFailed validation error.
        /// </summary>
        private Person Authenticate(int perId, string passwd)
        {
            return FindPerson(perId, passwd) ?? throw LoginFailed();
        }

        private ValidationException LoginFailed()
        {
            return new ValidationException("Password", Reason.LoginFailed, _context);
        }

        /// <summary>
        /// A refusal the app shows as an alert with its Message; SimpleMessage names the Code.
        /// </summary>
        private SimpleException Refused(string message, Code code)
        {
            return new SimpleException(message, _context) { SimpleMessage = code.ToString() };
        }

        private static Entry NewEntry(string field, Reason reason, string value = null)
        {
            return new Entry { FieldName = field, Reason = reason, MatchingValue = value };
        }

        private List<Booking> BookingsOn(int perId, DateTime day)
        {
            return _data.Bookings.Where(b => b.PerId == perId && b.Datum.Date == day.Date).OrderBy(b => b.StdId).ToList();
        }

        private Booking FindBooking(int perId, int stdId, string field)
        {
            return _data.Bookings.FirstOrDefault(b => b.PerId == perId && b.StdId == stdId)
                ?? throw new ValidationException(field, Reason.Invalid, _context);
        }

        private double TargetHours(Person person, DateTime day)
        {
            return _data.IsWorkday(person.PerId, day) ? person.DailyTargetHours : 0;
        }

        private static bool IsRefusedAbsence(Booking booking)
        {
            return booking.AbsenzFreigabe == (byte)FreigabeStatus.Verweigert;
        }

        private static Color BookingColor(Booking booking)
        {
            if (IsRefusedAbsence(booking))
            {
                return Color.Red;
            }
            return booking.Freigabe ? Color.Green : Color.SavedWaiting;
        }

        private Color DayColor(int perId, DateTime day, List<Booking> bookings)
        {
            if (bookings.Any(IsRefusedAbsence))
            {
                return Color.Red;
            }
            if (bookings.Count == 0)
            {
                return day < Today && _data.IsWorkday(perId, day) ? Color.NothingNormal : Color.White;
            }
            return bookings.All(b => b.Freigabe) ? Color.Green : Color.SavedWaiting;
        }

        private static StdData ToStdData(Booking b)
        {
            return new StdData
            {
                Id = b.StdId,
                StdId = b.StdId,
                Datum = b.Datum,
                ProjektId = b.ProjektId,
                ProjektstruktId = b.ProjektstruktId,
                ProjektabschnittId = b.ProjektabschnittId,
                ArbeitsartId = b.ArbeitsartId,
                ProjektArtikelId = b.ProjektArtikelId,
                AnzahlStd = b.AnzahlStd,
                Mittag = b.Mittag,
                KmPrivat = b.KmPrivat,
                KmGeschaeft = b.KmGeschaeft,
                Bemerkung = b.Bemerkung,
                Freigabe = b.Freigabe,
                ArtikelIdMobilie = b.ArtikelIdMobilie,
                AbsenzFreigabe = b.AbsenzFreigabe,
                Textfarbe = BookingColor(b)
            };
        }

        private bool IsAbsence(int arbeitsartId)
        {
            return _data.File.Arbeitsarten.Any(a => a.Id == arbeitsartId && a.IsAbsence);
        }

        private static string NameOf(List<NamedItem> items, int id)
        {
            return items.FirstOrDefault(i => i.Id == id)?.Name;
        }

        private Project FindProject(int projektId)
        {
            return _data.File.Projekte.FirstOrDefault(p => p.ProjektId == projektId);
        }

        private IEnumerable<Project> ProjectsOf(Person person)
        {
            return person.ProjektIds.Select(FindProject).Where(p => p != null);
        }

        private Structure StructureOf(Person person, int projstruktId, string field)
        {
            return ProjectsOf(person).SelectMany(p => p.Teilprojekte).FirstOrDefault(s => s.TeilprojektId == projstruktId)
                ?? throw new ValidationException(field, Reason.Invalid, _context);
        }

        private SectionUse SectionOf(Person person, int projstruktId, int abschnittId)
        {
            return StructureOf(person, projstruktId, nameof(projstruktId)).Abschnitte.FirstOrDefault(a => a.AbschnittId == abschnittId)
                ?? throw new ValidationException(nameof(abschnittId), Reason.Invalid, _context);
        }

        /// <summary>
        /// Project, structure, section, work type and article must belong together; the first level
        /// that does not ends the check, as the levels below it cannot be judged.
        /// </summary>
        private void CheckChoices(Person person, StdData para, List<Entry> errors)
        {
            if (para.ArtikelIdMobilie != 0 && _data.File.Mobilien.All(m => m.ArtId != para.ArtikelIdMobilie))
            {
                errors.Add(NewEntry(nameof(StdData.ArtikelIdMobilie), Reason.Invalid));
            }

            var project = ProjectsOf(person).FirstOrDefault(p => p.ProjektId == para.ProjektId);
            if (!CheckChoice(project, para.ProjektId, nameof(StdData.ProjektId), errors))
            {
                return;
            }
            var structure = project.Teilprojekte.FirstOrDefault(s => s.TeilprojektId == para.ProjektstruktId);
            if (!CheckChoice(structure, para.ProjektstruktId, nameof(StdData.ProjektstruktId), errors))
            {
                return;
            }
            var section = structure.Abschnitte.FirstOrDefault(a => a.AbschnittId == para.ProjektabschnittId);
            if (!CheckChoice(section, para.ProjektabschnittId, nameof(StdData.ProjektabschnittId), errors))
            {
                return;
            }
            var workType = section.Arbeitsarten.FirstOrDefault(w => w.ArbeitsartId == para.ArbeitsartId);
            if (!CheckChoice(workType, para.ArbeitsartId, nameof(StdData.ArbeitsartId), errors))
            {
                return;
            }
            if (para.ProjektArtikelId != 0 && !workType.ArtikelIds.Contains(para.ProjektArtikelId))
            {
                errors.Add(NewEntry(nameof(StdData.ProjektArtikelId), Reason.Invalid));
            }
        }

        private static bool CheckChoice(object found, int id, string field, List<Entry> errors)
        {
            if (found != null)
            {
                return true;
            }
            errors.Add(NewEntry(field, id == 0 ? Reason.Missing : Reason.Invalid));
            return false;
        }

        private static int WeekdayCount(DateTime from, DateTime to)
        {
            var count = 0;
            for (var day = from.Date; day <= to.Date; day = day.AddDays(1))
            {
                if (CyraniaData.IsWeekday(day))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The entitlement less the Monday-to-Friday days of every holiday that was not refused.
        /// </summary>
        private double HolidayDaysLeft(Person person)
        {
            return person.HolidayDays - _data.Holidays
                .Where(h => h.PerId == person.PerId && h.Status != FreigabeStatus.Verweigert)
                .Sum(h => WeekdayCount(h.From, h.To));
        }

        private byte[] PdfOrNull(string file)
        {
            return file == null ? null : _data.Pdfs[file];
        }

        private IEnumerable<DocumentSeed> DocumentsOf(int perId)
        {
            return _data.File.Dokumente.Where(d => d.PerIds == null || d.PerIds.Contains(perId));
        }

        #endregion
    }
}
