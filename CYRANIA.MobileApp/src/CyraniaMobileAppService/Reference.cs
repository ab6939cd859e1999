namespace CyraniaMobileAppService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomerData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class CustomerData : CyraniaMobileAppService.Confirmation {
        
        private string CustomerField;
        
        private string UrlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Customer {
            get {
                return this.CustomerField;
            }
            set {
                this.CustomerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StdData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class StdData : CyraniaMobileAppService.Confirmation {
        
        private double AnzahlStdField;
        
        private int ArbeitsartIdField;
        
        private int ArtikelIdMobilieField;
        
        private string BemerkungField;
        
        private System.DateTime DatumField;
        
        private bool FreigabeField;
        
        private int KmGeschaeftField;
        
        private int KmPrivatField;
        
        private bool MittagField;
        
        private int ProjektArtikelIdField;
        
        private int ProjektIdField;
        
        private int ProjektabschnittIdField;
        
        private int ProjektstruktIdField;
        
        private int StdIdField;
        
        private System.Drawing.Color TextfarbeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AnzahlStd {
            get {
                return this.AnzahlStdField;
            }
            set {
                this.AnzahlStdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArbeitsartId {
            get {
                return this.ArbeitsartIdField;
            }
            set {
                this.ArbeitsartIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArtikelIdMobilie {
            get {
                return this.ArtikelIdMobilieField;
            }
            set {
                this.ArtikelIdMobilieField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bemerkung {
            get {
                return this.BemerkungField;
            }
            set {
                this.BemerkungField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Datum {
            get {
                return this.DatumField;
            }
            set {
                this.DatumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Freigabe {
            get {
                return this.FreigabeField;
            }
            set {
                this.FreigabeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KmGeschaeft {
            get {
                return this.KmGeschaeftField;
            }
            set {
                this.KmGeschaeftField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KmPrivat {
            get {
                return this.KmPrivatField;
            }
            set {
                this.KmPrivatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Mittag {
            get {
                return this.MittagField;
            }
            set {
                this.MittagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektArtikelId {
            get {
                return this.ProjektArtikelIdField;
            }
            set {
                this.ProjektArtikelIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektId {
            get {
                return this.ProjektIdField;
            }
            set {
                this.ProjektIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektabschnittId {
            get {
                return this.ProjektabschnittIdField;
            }
            set {
                this.ProjektabschnittIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektstruktId {
            get {
                return this.ProjektstruktIdField;
            }
            set {
                this.ProjektstruktIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StdId {
            get {
                return this.StdIdField;
            }
            set {
                this.StdIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.Color Textfarbe {
            get {
                return this.TextfarbeField;
            }
            set {
                this.TextfarbeField = value;
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SaldoModel", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService.Model")]
    public partial class SaldoModel : CyraniaMobileAppService.Confirmation {
        
        private double ferienField;
        
        private double glazField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ferien {
            get {
                return this.ferienField;
            }
            set {
                this.ferienField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double glaz {
            get {
                return this.glazField;
            }
            set {
                this.glazField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetCustomerListModel", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService.Model")]
    public partial class GetCustomerListModel : CyraniaMobileAppService.Confirmation {
        
        private System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.CustomerData> ListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.CustomerData> List {
            get {
                return this.ListField;
            }
            set {
                this.ListField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WeekData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class WeekData {
        
        private int AnzahlField;
        
        private System.DateTime DateField;
        
        private string DayField;
        
        private bool InputField;
        
        private double SollStdField;
        
        private string StundenField;
        
        private System.Drawing.Color TextFarbeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Anzahl {
            get {
                return this.AnzahlField;
            }
            set {
                this.AnzahlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                this.DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Day {
            get {
                return this.DayField;
            }
            set {
                this.DayField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Input {
            get {
                return this.InputField;
            }
            set {
                this.InputField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SollStd {
            get {
                return this.SollStdField;
            }
            set {
                this.SollStdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stunden {
            get {
                return this.StundenField;
            }
            set {
                this.StundenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.Color TextFarbe {
            get {
                return this.TextFarbeField;
            }
            set {
                this.TextFarbeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DayData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class DayData {
        
        private string AbschnittField;
        
        private double AnzahlField;
        
        private string ArbeitsartField;
        
        private string BemerkungField;
        
        private bool FreigabeField;
        
        private bool MittagessenField;
        
        private string ProjektnameField;
        
        private string ProjektnummerField;
        
        private int StdIdField;
        
        private double StundenSummeTeilprojektField;
        
        private string TeilprojektnameField;
        
        private System.Drawing.Color TextfarbeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Abschnitt {
            get {
                return this.AbschnittField;
            }
            set {
                this.AbschnittField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Anzahl {
            get {
                return this.AnzahlField;
            }
            set {
                this.AnzahlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arbeitsart {
            get {
                return this.ArbeitsartField;
            }
            set {
                this.ArbeitsartField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bemerkung {
            get {
                return this.BemerkungField;
            }
            set {
                this.BemerkungField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Freigabe {
            get {
                return this.FreigabeField;
            }
            set {
                this.FreigabeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Mittagessen {
            get {
                return this.MittagessenField;
            }
            set {
                this.MittagessenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Projektname {
            get {
                return this.ProjektnameField;
            }
            set {
                this.ProjektnameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Projektnummer {
            get {
                return this.ProjektnummerField;
            }
            set {
                this.ProjektnummerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StdId {
            get {
                return this.StdIdField;
            }
            set {
                this.StdIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StundenSummeTeilprojekt {
            get {
                return this.StundenSummeTeilprojektField;
            }
            set {
                this.StundenSummeTeilprojektField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Teilprojektname {
            get {
                return this.TeilprojektnameField;
            }
            set {
                this.TeilprojektnameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Drawing.Color Textfarbe {
            get {
                return this.TextfarbeField;
            }
            set {
                this.TextfarbeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Security", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService.Model")]
    public partial class Security {
        
        private int PerIdField;
        
        private string PwdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PerId {
            get {
                return this.PerIdField;
            }
            set {
                this.PerIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pwd {
            get {
                return this.PwdField;
            }
            set {
                this.PwdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjektData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class ProjektData {
        
        private int ProjektIdField;
        
        private string ProjektnameField;
        
        private string ProjektnummerField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektId {
            get {
                return this.ProjektIdField;
            }
            set {
                this.ProjektIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Projektname {
            get {
                return this.ProjektnameField;
            }
            set {
                this.ProjektnameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Projektnummer {
            get {
                return this.ProjektnummerField;
            }
            set {
                this.ProjektnummerField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjektstrukturData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class ProjektstrukturData {
        
        private int TeilprojektIdField;
        
        private string TeilprojektnameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TeilprojektId {
            get {
                return this.TeilprojektIdField;
            }
            set {
                this.TeilprojektIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Teilprojektname {
            get {
                return this.TeilprojektnameField;
            }
            set {
                this.TeilprojektnameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbschnittData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class AbschnittData {
        
        private int ProjektabschnittIdField;
        
        private string ProjektabschnittnameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektabschnittId {
            get {
                return this.ProjektabschnittIdField;
            }
            set {
                this.ProjektabschnittIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Projektabschnittname {
            get {
                return this.ProjektabschnittnameField;
            }
            set {
                this.ProjektabschnittnameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ArbeitsartData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class ArbeitsartData {
        
        private int ArbeitsartIdField;
        
        private string ArbeitsartnameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArbeitsartId {
            get {
                return this.ArbeitsartIdField;
            }
            set {
                this.ArbeitsartIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Arbeitsartname {
            get {
                return this.ArbeitsartnameField;
            }
            set {
                this.ArbeitsartnameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjektArtikelData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class ProjektArtikelData {
        
        private int ProjektArtikelIdField;
        
        private string ProjektArtikelNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjektArtikelId {
            get {
                return this.ProjektArtikelIdField;
            }
            set {
                this.ProjektArtikelIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProjektArtikelName {
            get {
                return this.ProjektArtikelNameField;
            }
            set {
                this.ProjektArtikelNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MobilieData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class MobilieData {
        
        private int ArtIdField;
        
        private string ArtNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArtId {
            get {
                return this.ArtIdField;
            }
            set {
                this.ArtIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArtName {
            get {
                return this.ArtNameField;
            }
            set {
                this.ArtNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PerMobileInfo", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class PerMobileInfo {
        
        private System.DateTime DateField;
        
        private string DeviceVersionField;
        
        private int PerIdField;
        
        private int PerMobileInfoIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                this.DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceVersion {
            get {
                return this.DeviceVersionField;
            }
            set {
                this.DeviceVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PerId {
            get {
                return this.PerIdField;
            }
            set {
                this.PerIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PerMobileInfoId {
            get {
                return this.PerMobileInfoIdField;
            }
            set {
                this.PerMobileInfoIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventsDataView", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class EventsDataView {
        
        private System.DateTime EventDateField;
        
        private System.DateTime EventDeadlineDateField;
        
        private int EventIdField;
        
        private string EventInfoField;
        
        private System.Nullable<bool> EventIsRegisterField;
        
        private string EventNameField;
        
        private byte[] EventPdfField;

        private byte[] EventPdfAdditiveField;

        private string EventPerCommentField;

        private int EventPerIdField;

        private int PerIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EventDate {
            get {
                return this.EventDateField;
            }
            set {
                this.EventDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EventDeadlineDate {
            get {
                return this.EventDeadlineDateField;
            }
            set {
                this.EventDeadlineDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventId {
            get {
                return this.EventIdField;
            }
            set {
                this.EventIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventInfo {
            get {
                return this.EventInfoField;
            }
            set {
                this.EventInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> EventIsRegister {
            get {
                return this.EventIsRegisterField;
            }
            set {
                this.EventIsRegisterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventName {
            get {
                return this.EventNameField;
            }
            set {
                this.EventNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] EventPdf {
            get {
                return this.EventPdfField;
            }
            set {
                this.EventPdfField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] EventPdfAdditive {
            get {
                return this.EventPdfAdditiveField;
            }
            set {
                this.EventPdfAdditiveField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventPerComment {
            get {
                return this.EventPerCommentField;
            }
            set {
                this.EventPerCommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventPerId {
            get {
                return this.EventPerIdField;
            }
            set {
                this.EventPerIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PerId {
            get {
                return this.PerIdField;
            }
            set {
                this.PerIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventsPerData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class EventsPerData {
        
        private System.DateTime DateField;
        
        private System.Nullable<bool> EventIsRegisterField;
        
        private string EventPerCommentField;
        
        private int EventPerIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                this.DateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> EventIsRegister {
            get {
                return this.EventIsRegisterField;
            }
            set {
                this.EventIsRegisterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventPerComment {
            get {
                return this.EventPerCommentField;
            }
            set {
                this.EventPerCommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventPerId {
            get {
                return this.EventPerIdField;
            }
            set {
                this.EventPerIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VPdfDok", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class VPdfDok {
        
        private System.DateTime DatumField;
        
        private int PdfdokIdField;
        
        private string PdfdokNameField;
        
        private string PdfdokTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Datum {
            get {
                return this.DatumField;
            }
            set {
                this.DatumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PdfdokId {
            get {
                return this.PdfdokIdField;
            }
            set {
                this.PdfdokIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PdfdokName {
            get {
                return this.PdfdokNameField;
            }
            set {
                this.PdfdokNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PdfdokType {
            get {
                return this.PdfdokTypeField;
            }
            set {
                this.PdfdokTypeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigVisibilityData", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class ConfigVisibilityData {
        
        private bool IsVisibleField;
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisible {
            get {
                return this.IsVisibleField;
            }
            set {
                this.IsVisibleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FerienTagModel", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class FerienTagModel {
        
        private string FromField;
        
        private string ToField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string From {
            get {
                return this.FromField;
            }
            set {
                this.FromField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string To {
            get {
                return this.ToField;
            }
            set {
                this.ToField = value;
            }
        }
    }
}
