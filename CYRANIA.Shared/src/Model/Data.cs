/*
 * Defines the plain data shapes passed through ICyraniaDataStore: week and day summaries, time
 * entries, project selection levels, orders, holidays, events, PDF listings and device info, plus
 * the Color, Code and FreigabeStatus enums. Apart from the computed ProjektData.Title, the classes
 * hold only auto-properties with no validation. Confirmation is the one shared base: StdData and
 * SaldoModel inherit its ReturnCode, ReturnText and Id, so a data result and its outcome travel in
 * one object. Enum members take the values 0, 1, 2 and so on in declaration order, so a default
 * instance reads as the first member of each enum.
 */
using System;

namespace CYRANIA.Shared.Model
{
    /// <summary>
    /// Stunden is text while SollStd is a double, so the two cannot be compared directly. TextFarbe
    /// defaults to Color.Red, the enum's first member, unless set.
    /// </summary>
    public class WeekData
    {
        public DateTime Date { get; set; }
        public string Day { get; set; }
        public string Stunden { get; set; }
        public Color TextFarbe { get; set; }
        public int Anzahl { get; set; }
        public bool Input { get; set; }
        public double SollStd { get; set; }
    }

    /// <summary>
    /// Anzahl here is a double, whereas WeekData.Anzahl is an int.
    /// </summary>
    public class DayData
    {
        public string Projektnummer { get; set; }
        public string Projektname { get; set; }
        public string Teilprojektname { get; set; }
        public string Abschnitt { get; set; }
        public string Arbeitsart { get; set; }
        public string Bemerkung { get; set; }
        public double Anzahl { get; set; }
        public double StundenSummeTeilprojekt { get; set; }
        public Color Textfarbe { get; set; }
        public int StdId { get; set; }
        public bool Freigabe { get; set; }
        public bool Mittagessen { get; set; }
        public byte StdAbsentzfreigabe { get; set; }

    }

    /// <summary>
    /// ReturnCode defaults to Code.Successful, value 0, so a new Confirmation reports success until
    /// the code is set explicitly.
    /// </summary>
    public class Confirmation
    {
        public Code ReturnCode { get; set; }
        public string ReturnText { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// StdData carries both its own StdId and the inherited Confirmation.Id, two separate ids.
    /// </summary>
    public class StdData : Confirmation
    {
        public int StdId { get; set; }
        public DateTime Datum { get; set; }
        public int ProjektId { get; set; }
        public int ProjektstruktId { get; set; }
        public int ProjektabschnittId { get; set; }
        public int ArbeitsartId { get; set; }
        public int ProjektArtikelId { get; set; }
        public double AnzahlStd { get; set; }
        public bool Mittag { get; set; }
        public int KmPrivat { get; set; }
        public int KmGeschaeft { get; set; }
        public string Bemerkung { get; set; }
        public bool Freigabe { get; set; }
        public int ArtikelIdMobilie { get; set; }
        public Color Textfarbe { get; set; }
        public byte AbsenzFreigabe { get; set; }
    }

    public class SaldoModel : Confirmation
    {
        public double glaz { get; set; }
        public double ferien { get; set; }
    }

    public class ProjektData
    {
        public int ProjektId { get; set; }
        public string Projektnummer { get; set; }
        public string Projektname { get; set; }
        /// <summary>
        /// Computed and read-only, so it is not stored; Projektnummer "4711" and Projektname "Bau"
        /// give "4711 - Bau". A null part concatenates as an empty string, so a null number yields
        /// " - Bau".
        /// </summary>
        public string Title {
            get
            {
                return Projektnummer + " - " + Projektname;
            }
        }
    }
    public class ProjektstrukturData
    {
        public int TeilprojektId { get; set; }
        public string Teilprojektname { get; set; }
    }
    public class AbschnittData
    {
        public int ProjektabschnittId { get; set; }
        public string Projektabschnittname { get; set; }
    }
    public class ArbeitsartData
    {
        public int ArbeitsartId { get; set; }
        public string Arbeitsartname { get; set; }
    }

    public class ProjektArtikelData
    {
        public int ProjektArtikelId { get; set; }
        public string ProjektArtikelName { get; set; }
    }

    public class MobilieData
    {
        public int ArtId { get; set; }
        public string ArtName { get; set; }
    }

    /// <summary>
    /// LieferZeit is a non-nullable DateTime, so an unset value is DateTime.MinValue rather than
    /// null.
    /// </summary>
    public class OrderData
    {
        public int ProjektStrukturId { get; set; }
        public string LieferOrt { get; set; }
        public DateTime LieferZeit { get; set; }
        public byte[] byteImage { get; set; }
    }

    public class Security
    {
        public int PerId { get; set; }
        public string Pwd { get; set; }
    }

    /// <summary>
    /// Rejected and Freigabe are two independent flags, so both can be true or both false at once.
    /// </summary>
    public class DayHolder
    {
        public double AnzStd { get; set; }
        public int AnzahlBuchungen { get; set; }
        public bool Rejected { get; set; }
        public bool Freigabe { get; set; }
        public double SollStd { get; set; }
    }

    public class CustomerData
    {
        public string Customer { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// The range is stored as DateTime here, whereas FerienTagModel holds From and To as strings
    /// whose format this file does not fix.
    /// </summary>
    public class FerienData
    {
        public string ProjName { get; set; }

        public int ProjstruktId { get; set; }

        public int AbschnittId { get; set; }

        public int ArtId { get; set; }

        public DateTime From { get; set; }

        public DateTime To { get; set; }
    }

    /// <summary>
    /// Values run 0 to 4 in this order, so inserting or reordering members changes the meaning of
    /// any stored numbers.
    /// </summary>
    public enum FreigabeStatus
    {
        NichtErforderlich,
        Erteilt,
        NichtErteilt,
        Verweigert,
        Gebucht
    }

    public class FerienTagModel
    {
        public string From { get; set; }

        public string To { get; set; }

        public FreigabeStatus FreigabeStatus { get; set; }
    }

    /// <summary>
    /// EventIsRegister is a nullable bool with three states, and EventDeadlineDate may be null
    /// while EventDate always has a value.
    /// </summary>
    public class EventsDataView
    {
        public int EventId { get; set; }

        public string EventName { get; set; }

        public DateTime EventDate { get; set; }

        public DateTime? EventDeadlineDate { get; set; }
        
        public byte[] EventPdfAdditive { get; set; }

        public string EventInfo { get; set; }

        public byte[] EventPdf { get; set; }

        public int PerId { get; set; }

        public bool? EventIsRegister { get; set; }

        public string EventPerComment { get; set; }

        public int EventPerId { get; set; }
    }

    /// <summary>
    /// Holds only the writable per-person fields of EventsDataView, matched to it through
    /// EventPerId.
    /// </summary>
    public class EventsPerData
    {
        public int EventPerId { get; set; }

        public DateTime Date { get; set; }

        public bool? EventIsRegister { get; set; }

        public string EventPerComment { get; set; }
    }

    public class VPdfDok
    {
        public int PdfdokId { get; set; }
        public string PdfdokName { get; set; }
        public DateTime Datum { get; set; }
        public string PdfdokType { get; set; }
    }

    /// <summary>
    /// Red is value 0, so every Color property without an assignment reads as Red.
    /// </summary>
    public enum Color
    {
        Red, Green, Blue, White, NothingNormal, SavedWaiting, Waiting, SentWaiting
    }

    public class ConfigVisibilityData
    {

        public bool IsVisible { get; set; }


        public string Name { get; set; }
    }

    /// <summary>
    /// Successful is value 0 and thus the default; values run up to LoginVersionFailed at 9, so new
    /// members belong at the end to keep stored numbers stable.
    /// </summary>
    public enum Code
    {
        Successful, 
        NotSuccessful, 
        SetStdMax,                     //Maximalstunden pro Tag erreicht
        SetStdMittag,                  //eine Mittagspause muss vorhanden sein
        SetStdBem,                     //Bemerkung zu hoch
        SetStdMin,
        SetFerienToBig,                //zu viele Stunden
        SetFerienOverwrite,            //Ferientag bereits vorhanden
        SetFerienNotAllowed,           //Ferienabschnitt nicht definiert
        LoginVersionFailed
    }

    /// <summary>
    /// Passed to UpdatePerMobileInfo; PerId here duplicates the perId argument of that call.
    /// </summary>
    public class PerMobileInfo
    {

        public int PerMobileInfoId { get; set; }


        public string DeviceVersion { get; set; }


        public DateTime Date { get; set; }


        public int PerId { get; set; }
    }

    /// <summary>
    /// ProjArtikelId and ProjArtikelIdTo are two separate article ids, and ItemType is a plain int
    /// rather than an enum.
    /// </summary>
    public class ProjArtikel
    {

        public int Id { get; set; }

        public int ProjArtikelId { get; set; }
        public int ProjArtikelIdTo { get; set; }

        public int ArtId { get; set; }

        public string ProjArtikelName { get; set; }


        public  int ItemType { get; set; }

        public bool ProjArtikelRegie { get; set; }


        public bool ArtRegie { get; set; }
    }
}
