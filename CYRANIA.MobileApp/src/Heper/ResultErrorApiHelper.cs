/*
 * Takes a ResultErrorApi as its only constructor argument and declares no other members.
 */
using CYRANIA.Shared.ReturnServiceError;

namespace CYRANIA.MobileApp.Heper
{
  public  class ResultErrorApiHelper
    {
        public ResultErrorApiHelper(ResultErrorApi error)
        {
            
        }
    }
}
