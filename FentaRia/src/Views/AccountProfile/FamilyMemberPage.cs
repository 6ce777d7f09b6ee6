namespace FentaRia.Views.AccountProfile
{
    /// <summary>
    /// The family members list shown after a member is saved: the profile page, which lists the
    /// user's family members.
    /// </summary>
    public class FamilyMemberPage : ViewProfileWithFamilyPage
    {
    }
}
