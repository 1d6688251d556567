namespace SelteTia
{
    /// <summary>
    /// What the entity lookup lists; Customer and Vendor match the name links' LinkType.
    /// </summary>
    public enum enumQBEntityLookup
    {
        Customer = 1,
        Vendor = 2,
        Account = 3
    }
}
