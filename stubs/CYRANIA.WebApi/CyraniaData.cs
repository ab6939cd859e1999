// Stand-in for the CYRANIA web API, which cannot be had here.
// The data it serves: the shape of Data/CyraniaData.json and its state in memory, loaded fresh at each start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYRANIA.Shared.Model;
using Newtonsoft.Json;

namespace CYRANIA.WebApi
{
    /// <summary>
    /// The limits the rules use.
    /// </summary>
    public class Limits
    {
        public double MaxHoursPerDay { get; set; }
        public int MaxRemarkLength { get; set; }
        /// <summary>
        /// How many past workdays of the critical window may stay without a booking.
        /// </summary>
        public int AllowedMissingWorkdays { get; set; }
        public int CriticalWindowDays { get; set; }
        public int FlexitimeDaysBack { get; set; }
        public string MinAppVersion { get; set; }
    }

    public class NamedItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// For work types: bookings on it are absences that need an approval.
        /// </summary>
        public bool IsAbsence { get; set; }
    }

    public class Project
    {
        public int ProjektId { get; set; }
        public string Projektnummer { get; set; }
        public string Projektname { get; set; }
        public List<Structure> Teilprojekte { get; set; } = new List<Structure>();
    }

    public class Structure
    {
        public int TeilprojektId { get; set; }
        public string Teilprojektname { get; set; }
        public List<SectionUse> Abschnitte { get; set; } = new List<SectionUse>();
    }

    /// <summary>
    /// A section as used in one structure, with the work types allowed there.
    /// </summary>
    public class SectionUse
    {
        public int AbschnittId { get; set; }
        public List<WorkTypeUse> Arbeitsarten { get; set; } = new List<WorkTypeUse>();
    }

    public class WorkTypeUse
    {
        public int ArbeitsartId { get; set; }
        public List<int> ArtikelIds { get; set; } = new List<int>();
    }

    /// <summary>
    /// A booking as written in the data file; without WorkdaysAgo it is one line of a regular day plan.
    /// </summary>
    public class BookingSeed
    {
        /// <summary>
        /// 1 is the last Monday-to-Friday before the day of the start, 2 the one before, ...
        /// </summary>
        public int WorkdaysAgo { get; set; }
        public int ProjektstruktId { get; set; }
        public int ProjektabschnittId { get; set; }
        public int ArbeitsartId { get; set; }
        public int ProjektArtikelId { get; set; }
        public double AnzahlStd { get; set; }
        public bool Mittag { get; set; }
        public int KmPrivat { get; set; }
        public int KmGeschaeft { get; set; }
        public string Bemerkung { get; set; }
        public int ArtikelIdMobilie { get; set; }
        public bool Freigabe { get; set; }
        public FreigabeStatus AbsenzStatus { get; set; }
    }

    /// <summary>
    /// Bookings on every Monday-to-Friday from FromWorkday to ToWorkday back, the day plans taken in turn.
    /// </summary>
    public class RegularSeed
    {
        public int FromWorkday { get; set; }
        public int ToWorkday { get; set; }
        public int ApprovedFromWorkday { get; set; }
        public List<int> SkipWorkdays { get; set; } = new List<int>();
        public List<List<BookingSeed>> Plans { get; set; } = new List<List<BookingSeed>>();
    }

    public class HolidaySeed
    {
        public int FromDay { get; set; }
        public int ToDay { get; set; }
        public FreigabeStatus Status { get; set; }
    }

    public class Person
    {
        public int PerId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Purpose { get; set; }
        public double DailyTargetHours { get; set; }
        public double HolidayDays { get; set; }
        public bool CanBookHolidays { get; set; }
        /// <summary>
        /// Null: the minimum of the limits.
        /// </summary>
        public string MinAppVersion { get; set; }
        public List<int> ProjektIds { get; set; } = new List<int>();
        public RegularSeed Regular { get; set; }
        public List<BookingSeed> Bookings { get; set; } = new List<BookingSeed>();
        public List<HolidaySeed> Holidays { get; set; } = new List<HolidaySeed>();
    }

    public class Invitation
    {
        public int EventPerId { get; set; }
        public int PerId { get; set; }
        public bool? Answer { get; set; }
        public string Comment { get; set; }
        public DateTime? AnswerDate { get; set; }
    }

    public class EventSeed
    {
        public int EventId { get; set; }
        public string EventName { get; set; }
        public int DateDay { get; set; }
        /// <summary>
        /// Null: no registration deadline.
        /// </summary>
        public int? DeadlineDay { get; set; }
        public string Info { get; set; }
        public string Pdf { get; set; }
        public string PdfAdditive { get; set; }
        public List<Invitation> Invitations { get; set; } = new List<Invitation>();
    }

    public class DocumentSeed
    {
        public int PdfdokId { get; set; }
        public string PdfdokName { get; set; }
        public string PdfdokType { get; set; }
        public int DateDay { get; set; }
        public string File { get; set; }
        /// <summary>
        /// Null: every person sees it.
        /// </summary>
        public List<int> PerIds { get; set; }
    }

    /// <summary>
    /// The data file as it is written.
    /// </summary>
    public class DataFile
    {
        public List<string> Customers { get; set; } = new List<string>();
        public Limits Limits { get; set; }
        public List<ConfigVisibilityData> Visibility { get; set; } = new List<ConfigVisibilityData>();
        public List<MobilieData> Mobilien { get; set; } = new List<MobilieData>();
        public List<string> Lieferorte { get; set; } = new List<string>();
        public List<NamedItem> Abschnitte { get; set; } = new List<NamedItem>();
        public List<NamedItem> Arbeitsarten { get; set; } = new List<NamedItem>();
        public List<NamedItem> Artikel { get; set; } = new List<NamedItem>();
        public List<Project> Projekte { get; set; } = new List<Project>();
        public List<Person> Personen { get; set; } = new List<Person>();
        public List<EventSeed> Events { get; set; } = new List<EventSeed>();
        public List<DocumentSeed> Dokumente { get; set; } = new List<DocumentSeed>();
    }

    public class Booking : StdData
    {
        public int PerId { get; set; }
    }

    public class Holiday
    {
        public int PerId { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public FreigabeStatus Status { get; set; }
    }

    public class StoredOrder
    {
        public int PerId { get; set; }
        public OrderData Order { get; set; }
    }

    /// <summary>
    /// What the stand-in holds in memory: the data file, with bookings, holidays and dates resolved
    /// against the day of the load, and what the calls store.
    /// </summary>
    public class CyraniaData
    {
        public DataFile File { get; private set; }
        public List<Booking> Bookings { get; } = new List<Booking>();
        public List<Holiday> Holidays { get; } = new List<Holiday>();
        public List<StoredOrder> Orders { get; } = new List<StoredOrder>();
        public List<PerMobileInfo> MobileInfos { get; } = new List<PerMobileInfo>();
        public Dictionary<int, DateTime> EventDates { get; } = new Dictionary<int, DateTime>();
        public Dictionary<int, DateTime?> EventDeadlines { get; } = new Dictionary<int, DateTime?>();
        public Dictionary<string, byte[]> Pdfs { get; } = new Dictionary<string, byte[]>();
        public int LastStdId { get; set; }

        public static CyraniaData Load(string path)
        {
            var data = new CyraniaData();
            data.File = JsonConvert.DeserializeObject<DataFile>(System.IO.File.ReadAllText(path));
            var directory = Path.GetDirectoryName(path);
            var today = Today;

            foreach (var person in data.File.Personen)
            {
                foreach (var seed in person.Holidays)
                {
                    data.Holidays.Add(new Holiday
                    {
                        PerId = person.PerId,
                        From = today.AddDays(seed.FromDay),
                        To = today.AddDays(seed.ToDay),
                        Status = seed.Status
                    });
                }
                data.AddSeedBookings(person, today);
            }

            foreach (var seed in data.File.Events)
            {
                data.EventDates[seed.EventId] = today.AddDays(seed.DateDay);
                data.EventDeadlines[seed.EventId] = seed.DeadlineDay.HasValue ? today.AddDays(seed.DeadlineDay.Value) : null;
            }

            var pdfFiles = data.File.Events.SelectMany(e => new[] { e.Pdf, e.PdfAdditive })
                .Concat(data.File.Dokumente.Select(d => d.File))
                .Where(f => f != null)
                .Distinct();
            foreach (var file in pdfFiles)
            {
                data.Pdfs[file] = System.IO.File.ReadAllBytes(Path.Combine(directory, file));
            }

            return data;
        }

        /// <summary>
        /// Dates go out without a time zone, as they come from the app.
        /// </summary>
        public static DateTime Day(DateTime value)
        {
            return DateTime.SpecifyKind(value.Date, DateTimeKind.Unspecified);
        }

        public static DateTime Today => Day(DateTime.Today);

        /// <summary>
        /// The Monday-to-Friday days before the given day, the nearest first.
        /// </summary>
        public static List<DateTime> WeekdaysBefore(DateTime day, int count)
        {
            var days = new List<DateTime>();
            for (var d = day.AddDays(-1); days.Count < count; d = d.AddDays(-1))
            {
                if (IsWeekday(d))
                {
                    days.Add(d);
                }
            }
            return days;
        }

        public static bool IsWeekday(DateTime day)
        {
            return day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday;
        }

        /// <summary>
        /// Granted holidays (booked, approved or needing no approval) free the person from work.
        /// </summary>
        public bool IsOnHoliday(int perId, DateTime day)
        {
            return Holidays.Any(h => h.PerId == perId
                && h.Status != FreigabeStatus.NichtErteilt && h.Status != FreigabeStatus.Verweigert
                && h.From.Date <= day.Date && day.Date <= h.To.Date);
        }

        public bool IsWorkday(int perId, DateTime day)
        {
            return IsWeekday(day) && !IsOnHoliday(perId, day);
        }

        public Structure FindStructure(int projstruktId, out Project project)
        {
            project = File.Projekte.FirstOrDefault(p => p.Teilprojekte.Any(s => s.TeilprojektId == projstruktId));
            return project?.Teilprojekte.First(s => s.TeilprojektId == projstruktId);
        }

        public Booking NewBooking(int perId, DateTime day, BookingSeed seed)
        {
            FindStructure(seed.ProjektstruktId, out var project);
            return new Booking
            {
                PerId = perId,
                StdId = ++LastStdId,
                Datum = Day(day),
                ProjektId = project?.ProjektId ?? 0,
                ProjektstruktId = seed.ProjektstruktId,
                ProjektabschnittId = seed.ProjektabschnittId,
                ArbeitsartId = seed.ArbeitsartId,
                ProjektArtikelId = seed.ProjektArtikelId,
                AnzahlStd = seed.AnzahlStd,
                Mittag = seed.Mittag,
                KmPrivat = seed.KmPrivat,
                KmGeschaeft = seed.KmGeschaeft,
                Bemerkung = seed.Bemerkung ?? "",
                ArtikelIdMobilie = seed.ArtikelIdMobilie,
                Freigabe = seed.Freigabe,
                AbsenzFreigabe = (byte)seed.AbsenzStatus
            };
        }

        /// <summary>
        /// Explicit bookings replace the day plan on their day; days of a granted holiday get none.
        /// </summary>
        private void AddSeedBookings(Person person, DateTime today)
        {
            var regular = person.Regular;
            var depth = Math.Max(regular?.ToWorkday ?? 0, person.Bookings.Select(b => b.WorkdaysAgo).DefaultIfEmpty(0).Max());
            var weekdays = WeekdaysBefore(today, depth);
            for (var n = depth; n >= 1; n--)
            {
                var day = weekdays[n - 1];
                var explicitOnes = person.Bookings.Where(b => b.WorkdaysAgo == n).ToList();
                if (explicitOnes.Count > 0)
                {
                    explicitOnes.ForEach(seed => Bookings.Add(NewBooking(person.PerId, day, seed)));
                    continue;
                }
                if (regular == null || n < regular.FromWorkday || n > regular.ToWorkday
                    || regular.SkipWorkdays.Contains(n) || IsOnHoliday(person.PerId, day))
                {
                    continue;
                }
                foreach (var seed in regular.Plans[n % regular.Plans.Count])
                {
                    var booking = NewBooking(person.PerId, day, seed);
                    booking.Freigabe = n >= regular.ApprovedFromWorkday;
                    Bookings.Add(booking);
                }
            }
        }
    }
}
