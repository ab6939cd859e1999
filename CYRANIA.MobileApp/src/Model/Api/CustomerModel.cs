/*
 * Plain data holder for a customer's name and numeric id.
 */
namespace CYRANIA.MobileApp.Model.Api
{
    public partial class CustomerModel
    {
        public string Name { get; set; }

        public int Id { get; set; }
    }
}
