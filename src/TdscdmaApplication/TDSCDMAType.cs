namespace Agilent.SA.LogicalLicenseInterfaces
{
    /// <summary>The options of the TD-SCDMA licence.</summary>
    public enum TDSCDMAType
    {
        HSDPA8PSK,
        TDSC_TDD_A_FWD,
        TDSC_TDD_C_OCNS_V2,
        TDSC_TDD_G_ABIS,
    }
}
