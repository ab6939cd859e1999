/*
 * Three values with None declared first, so default(ConfirmationOption) is None.
 */
namespace CYRANIA.MobileApp.Model
{
    public enum ConfirmationOption
    {
        None,
        Confrimation,
        NotConfirmation
    }
}
