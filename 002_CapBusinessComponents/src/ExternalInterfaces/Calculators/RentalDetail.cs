namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// The rental of each installment of a contract, first installment first.
    /// </summary>
    public struct RentalDetail
    {
        public decimal[] decRentals;
    }
}
