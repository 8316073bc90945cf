/*
 * Enumerations of UI actions and tabs for listings, editors, editor tabs and captions, each member
 * tagged with a DescriptionAttribute that holds a separate string key. Names and keys often
 * differ, so code that maps between them has to read the attribute rather than use ToString, and
 * renaming a member leaves its key unchanged.
 */
using System.ComponentModel;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Use this config to provide the listing button with a custom action
    /// </summary>
    public enum ListingConfigActionTypes
    {
        /// <summary>
        /// No member has an explicit value, so each takes its position starting from 0; inserting
        /// or reordering members changes the numbers of all members after it.
        /// </summary>
        [Description("edit_button")]
        editaction,
        [Description("print_button")]
        printaction,        
        [Description("email_button")]
        emailaction,        
        /// <summary>
        /// The key mybutton is paired with myhoursaction, so the two do not share a stem.
        /// </summary>
        [Description("mybutton")]
        myhoursaction,
        [Description("drill_button")]
        drilldownaction,
        [Description("viewhierarchicalreleaseaction")]
        viewhierarchicalreleaseaction,
        [Description("linkitemsaction")]
        linkitemsaction,
        [Description("runnow_button")]
        runnowaction,
        [Description("delete_button")]
        deleteaction,
        /// <summary>
        /// viewrunaction uses the unrelated key viewacrturnhistoryaction, so matching must use the
        /// attribute value.
        /// </summary>
        [Description("viewacrturnhistoryaction")]
        viewrunaction,
        /// <summary>
        /// addaction maps to addnewaction, and resumerunaction below maps to continuerunaction.
        /// </summary>
        [Description("addnewaction")]
        addaction,
        [Description("continuerunaction")]
        resumerunaction,
        /// <summary>
        /// This key keeps a capital R, so a case-sensitive comparison must use restartRunaction
        /// exactly.
        /// </summary>
        [Description("restartRunaction")]
        restartrunaction,
        [Description("viewtestruntrendaction")]
        viewtestruntrendaction,
        /// <summary>
        /// managefieldsaction uses the key customizefields.
        /// </summary>
        [Description("customizefields")]
        managefieldsaction,
        [Description("alertsaction")]
        emailalertaction,
        [Description("usersaction")]
        usersaction,
        [Description("securityrightsaction")]
        securityrightsaction
    }

    public enum EditorConfigTabTypes
    {
        /// <summary>
        /// Every key in this enum ends in tabname while member names are short; for example, edit
        /// maps to editdetailstabname.
        /// </summary>
        [Description("editdetailstabname")]
        edit,
        [Description("viewhistorytabname")]
        history,
        [Description("notestabname")]
        notes,
        [Description("filestabname")]
        files,
        /// <summary>
        /// fastedithistory maps to fastedittabname, without the history part.
        /// </summary>
        [Description("fastedittabname")]
        fastedithistory,
        [Description("stepstabname")]
        steps,
        [Description("automationtabname")]
        automations,
        [Description("tokensvaluetabname")]
        tokenvalues,
        [Description("runhistorytabname")]
        runhistory,
        [Description("versionstabname")]
        versions,
        [Description("teststabname")]
        tests,
        [Description("testparamstabname")]
        testparams,
        [Description("linkeditemstabname")]
        linkeditems,
         [Description("emailalertstabname")]
        emailalerts,
        [Description("entitieslinkedtoteststabname")]
        entitieslinkedtotest,
    }

    /// <summary>
    /// Use this config to provide the editor tab with extra actions
    /// </summary>
    public enum EditorConfigTabActionTypes
    {
        /// <summary>
        /// Every key in this enum ends in _button, and some are shared with
        /// ListingConfigActionTypes, such as edit_button, print_button and delete_button.
        /// </summary>
        [Description("update_button")]
        update,
        [Description("addnew_button")]
        add,
        [Description("new_test_button")]
        addtest,
        [Description("delete_button")]
        delete,
        [Description("download_button")]
        download,
        [Description("edit_button")]
        edit,
        [Description("print_button")]
        print,
        [Description("continuerun_button")]
        continuerun,
        [Description("currentverssion_button")]
        currentversion,
        [Description("rollbacktothisversion_button")]
        rollbacktothisversion,
        [Description("readfolder_button")]
        readfolder,
        [Description("removelinkeditem_button")]
        removelinkeditem,
        [Description("restartrun_button")]
        restartrun,
        /// <summary>
        /// viewrun maps to viewtest_button.
        /// </summary>
        [Description("viewtest_button")]
        viewrun,
        [Description("calltotest_button")]
        calltotest,
        [Description("deleterun_button")]
        deleterun,
        [Description("cancel_button")]
        cancel,
        [Description("save_button")]
        save,
        /// <summary>
        /// CaptionActions also has a manageworkflows member, but its key there has no _button
        /// suffix.
        /// </summary>
        [Description("manageworkflows_button")]
        manageworkflows
    }

    public enum CaptionActions
    {
        /// <summary>
        /// Most keys here equal the member name; the export members differ by an underscore, for
        /// example exportcsvvisible maps to exportcsv_visible.
        /// </summary>
        [Description("managefields")]
        managefields,
        [Description("sortingdialog")]
        sortingdialog,
        [Description("delimiter")]
        delimiter,
        [Description("fastedit")]
        fastedit,
        [Description("manageworkflows")]
        manageworkflows,
        [Description("managecustomfields")]
        managecustomfields,
        [Description("managechoicelists")]
        managechoicelists,
        [Description("importcsv")]
        importcsv,
        [Description("exportcsv_visible")]
        exportcsvvisible,
        [Description("exportcsv_all")]
        exportcsvall,
        [Description("traceability")]
        traceability,
        [Description("showinactive")]
        showinactive,
        [Description("exportxml_all")]
        exportxmlall,
        [Description("exportxml_visible")]
        exportxmlvisible,
        [Description("layoutposition")]
        layoutposition,
        [Description("titlesetup")]
        titlesetup,
        [Description("printlist")]
        printlist,
        [Description("functionalareaassignees")]
        functionalareaassignees,
        [Description("syncprojectoptions")]
        syncprojectoptions
    }
}
