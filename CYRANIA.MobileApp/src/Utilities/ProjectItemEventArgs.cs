/*
 * Event arguments that carry a single project id to handlers.
 */
using System;

namespace CYRANIA.MobileApp.Utilities
{
    public class ProjectItemEventArgs : EventArgs
    {
        public int ProjectId { get; set; }
    }
}
