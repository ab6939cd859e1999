/*
 * Pairs a display name with a list of holiday-day models, so the list can be shown as one named
 * group.
 */
using System.Collections.Generic;
using CYRANIA.Shared.Model;

namespace CYRANIA.MobileApp.Model
{
    public class FerienTagGroup : List<FerienTagModel>
    {
        public string Name { get; set; }

        public FerienTagGroup(string name, List<FerienTagModel> models) : base(models)
        {
            Name = name;
        }
    }
}
