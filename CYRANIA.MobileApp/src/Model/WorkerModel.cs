/*
 * Pairs a date with the observable collection of worker groups bound for it.
 */
using System;
using System.Collections.ObjectModel;

namespace CYRANIA.MobileApp.Model
{
    public class WorkerModel
    {
        public DateTime DateTimeIndex { get; set; }
        public ObservableCollection<WorkerGroup> GroupsItemSource { get; set; }
       
    }

}
