namespace ralbeRio.Service.UI
{
    // The member names are the keys the client reads (written with ToString()), so they stay lower case
    // like the siblings in ClientUiConfiguration.cs.

    /// <summary>
    /// Actions of an editor (the buttons at the bottom of an edit dialog).
    /// </summary>
    public enum EditorConfigActionTypes
    {
        restore,
        delete,
        deletepermanently,
        cancel,
        update,
        save,
        pagingconfirmation
    }

    /// <summary>
    /// Kinds of listing (grid) configuration.
    /// </summary>
    public enum ListingConfigTypes
    {
        userslisting
    }

    /// <summary>
    /// Toolbars above a listing.
    /// </summary>
    public enum ListingConfigToolbarTypes
    {
        caption,
        filterbar
    }

    /// <summary>
    /// Items placed on a listing toolbar.
    /// </summary>
    public enum ListingConfigToolbarItemTypes
    {
        listingtitle,
        listingaction,
        addnew,
        filterselector
    }

    /// <summary>
    /// Where an item sits on a listing toolbar.
    /// </summary>
    public enum ListingConfigToolbarItemPositions
    {
        left,
        right,
        wholeline
    }

    /// <summary>
    /// Names of the settings a toolbar item (the filter selector) carries.
    /// </summary>
    public enum ListingConfigToolbarItemConfigTypes
    {
        FilterId,
        SearchWhat,
        SearchWhere
    }

    /// <summary>
    /// Standard dialogs (tabs) the client opens for an entity.
    /// </summary>
    public enum StandardDtoTypes
    {
        EntityEdit,
        EntityUserSecurityRights,
        EntityHistory,
        EntityFastEdit
    }
}
