namespace dorveTor.Interfaces
{
    /// <summary>
    /// One group of registry-backed settings shown on the editor. Each group loads its values when
    /// it is constructed; lorbevelRegistryData only asks it to write them back.
    /// </summary>
    public interface IRegistryDataObject
    {
        void SaveKeysValueToRegistry();
    }
}
