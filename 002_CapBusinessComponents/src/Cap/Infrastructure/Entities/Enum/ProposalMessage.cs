/*
 * Thirteen members numbered 0 to 12 in the order they are declared. Inserting or reordering
 * members shifts the numbers of the members that follow, so any stored value would change meaning.
 */
namespace Cap.Infrastructure.Entities.Enum
{
    /// <summary>
    /// Results of the proposal checks.
    /// </summary>
    public enum ProposalMessage
    {
        GenuineCardNumber,
        InvalidCardNumber,
        GenderMatch,
        InvalidDrivingLicence,
        DrivingLicenceNotMatch,
        DrivingLicenceGenderNotMatch,
        InvalidTerms,
        InvalidFinancedAmt,
        InvalidFinancedAmtPct,
        NonZeroInterestRate,
        InvalidInterestRate,
        VIRChangeNotHandledForOpenStructure,
        CompoundInterestChartNotFound
    }
}
