/*
 * Lists the actions a combobox item may name, from read to readrelease.
 */
namespace ralbeRio.Service.Entity.Common
{
    public enum ComboboxItemActionTypes
    {
        read,
        add,
        update,
        delete,
        readfolder,
        readrelease
    }
}
