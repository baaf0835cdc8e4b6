/*
 * Declares enumerations for a cloud script revision choice and for continent codes.
 */
namespace PlayFab.ClientModels
{
    public enum CloudScriptRevisionOption
    {
        Live,
        Latest,
        Specific
    }

    public enum ContinentCode
    {
        AF,
        AN,
        AS,
        EU,
        NA,
        OC,
        SA
    }
}
