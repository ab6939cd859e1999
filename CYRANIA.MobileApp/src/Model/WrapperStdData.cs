/*
 * An empty type deriving from BasePropertyChanged, adding no members.
 */
using CYRANIA.MobileApp.Utilities;

namespace CYRANIA.MobileApp.Model
{
    public class WrapperStdData : BasePropertyChanged
    {
    }
}
