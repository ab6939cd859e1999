/*
 * Wraps a ProjektData with a display title built once in the constructor.
 */
using CYRANIA.Shared.Model;

namespace CYRANIA.MobileApp.Model
{
    public class WrapperProjektData
    {
        public ProjektData ProjektData { get; set; }
        public WrapperProjektData(ProjektData projektData)
        {
            this.ProjektData = projektData;
            // For example, Projektnummer "1042" and Projektname "Umbau" give "1042 - Umbau". The
            // title is not rebuilt if ProjektData is replaced later.
            this.Title = projektData.Projektnummer + " - " + projektData.Projektname;
        }

        string _title;
        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
            }
        }
    }
}
