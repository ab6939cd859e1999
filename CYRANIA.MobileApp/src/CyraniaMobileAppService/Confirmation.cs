/*
 * Holds the reply that the WCF client's write and login calls return, such as DeleteStdAsync,
 * SetFerienAsync, GetLoginAsync and SetPwdAsync: an Id, a ReturnCode and a ReturnText. The data
 * contract name and namespace must match the service's contract, or the data contract serializer
 * cannot read the reply into this class.
 */
namespace CyraniaMobileAppService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Confirmation", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public partial class Confirmation {
        
        private int IdField;
        
        private CyraniaMobileAppService.Code ReturnCodeField;
        
        private string ReturnTextField;
        
        /// <summary>
        /// With no Name given, each DataMember goes on the wire under its property name, so
        /// renaming a property changes the contract.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CyraniaMobileAppService.Code ReturnCode {
            get {
                return this.ReturnCodeField;
            }
            set {
                this.ReturnCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnText {
            get {
                return this.ReturnTextField;
            }
            set {
                this.ReturnTextField = value;
            }
        }
    }
}
