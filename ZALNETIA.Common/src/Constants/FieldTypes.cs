namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Unknown is -1, so default(FieldTypes) is CheckBox, not Unknown. Values from 100 up are
    /// UI-only pseudo types, kept apart from the stored types 0 to 33.
    /// </summary>
    public enum FieldTypes
    {
        Unknown = -1,
        CheckBox = 0,
        ComboBox = 1,
        ComboBoxDate = 2,
        ComboBoxDateTime = 3,
        ComboBoxReminder = 4,
        ComboBoxUsersWithEmail = 5,
        ComboBoxYesNo = 6,
        CommonDialogFileOpen = 7,      // DB value = “FileOpen”
        OptionButton = 8,
        TextBox = 9,
        TextBoxMultiLine = 10,
        TextBoxMultiLineLarge = 11,
        TextBoxNumeric = 12,
        ComboBoxUsersAll = 13,
        ComboBoxUsersProjMembers = 14,
        HyperlinkField = 15,
        HyperlinkCaption = 16,
        TextBoxDate = 17,
        ComboBoxTime = 18,
        ComboBoxTimeDuration = 19,
        Money = 20,
        MoneyWithCents = 21,
        NumericNoDecimals = 22,
        NumericWithDecimals = 23,
        PercentageNoDecimals = 24,
        PercentageWithDecimals = 25,
        Hyperlink = 26,
        ComboBoxFieldLookUp = 27,      // DB value = “CustomLookUp”
        ComboBoxSQLLookUp = 28,        // Allows multi-select.  Checked items separated by a “Line feed” ASCII character.
        ComboBoxSQLLookUpSub = 29,     // List removed from system
        TextInformation = 30,  // DB value = “Information”
        ComboBoxMultiSelect = 31,  // DB value = “PickList”. Like ComboBoxSQLLookUp.  Checked items separated by a classic “, “ token.
        TextBoxPath = 32,      // DB value = "Path"
        DateTime = 33,

        // - not real fields;  but listed here just for convenience
        SubFormField = 100,
        TextMultiLine = 101,  // Used to denote a multi-line text value
        Action = 102,
        IntegrationLinks = 103, // Integration Lookup Links
        TextBoxHistory = 104,  // Used to denote a History control like the one used in the Defects module
        CheckBoxExtended = 105, // Special CheckBox present in the TestConfigurations, etc. module
        Date = 106, // Used inside grid as nothing to edit
        Template = 107,  //DB TextInformation for QAC_WorkFlows
        CheckAll = 108, // Used inside grid as nothing to edit
        Button = 109, //Inside Grid

        // - report column data types (Grids.RptColDataType), read by the report engine; own range so
        //   Enum.GetName of a stored ColDataType is unchanged
        attachment = 200,
        fulltext = 201,
        multiListBox = 202,
        richText = 203,
        listBox = 204,
        dateTime = 205,
        nbrLink = 206,
        number = 207,
        HtmlRte = 208,  // rich text shown in the HTML editor
        Textbox = 209,  // plain single-line text

        // - list custom field types stored by name (ListCustomField.FieldType, parsed with Enum.Parse)
        sText = 210,    // single-line text
        mText = 211,    // multi-line text
        sqlText = 212,  // either text type, as shown to callers
        DateUnlimited = 213,  // date type name stored in list field metadata

        // - list custom field types (ListCustomField.FieldType, stored by name); first, so that a case-insensitive
        //   parse of "Text", "Date" ... of a custom field gives these
        BOOLEAN = 214,
        DATE = 215,
        DATETIME = 216,
        DECIMAL = 217,
        EMAIL = 218,
        INTEGER = 219,
        INTEGER_AND_OPERATOR = 220,
        INTEGER_AUTONUMBER = 221,
        LIST = 222,
        MULTI_SELECT = 223,
        NOTES = 224,
        PHONE = 225,
        PROJECT_GRID_DROPDOWN = 226,
        SINGLE_SELECT = 227,
        STRING = 228,
        TEXT = 229,
        TEXT_MULTILINE = 230,
        TEXT_RICH = 231,
        URL = 232,
        USER_GRID_DROPDOWN = 233,
        lookupOtherTable = 234,
        lookupUser = 235,
        // - grid data types of custom fields (picked from the custom field type)
        Text = 236,
        Numeric = 237,
        Memo255 = 238,
        MemoUnlimited = 239,
        Bool = 240,
        ComboboxTextMapped = 241,
        MultiSelect = 242,
        UserCombobox = 243,
        ProjectUsers = 244,
        FixedLookup = 245,
        SQLLookup = 246,
        SQLLookupSub = 247,
        // - metadata field types written by name into Metadata.FieldType or compared with it
        TextBoxLookup = 248,
        TextBoxReadOnly = 249,
        NumberLabel = 250,
        Label = 251,
        List = 252,
        ListView = 253,
        DropDown = 254,
        String = 255,
        Stringbuilder = 256,
        Logical = 257,
        YesNo = 258,
        LookUp = 259,
        Editor = 260,
        RteFieldIdeaPagesNotes = 261,
        Reserved17 = 262,
        AssignedTo = 263,
        FieldOwner = 264,
        FieldLookup = 265,
        FieldSubLookup = 266,
        FieldDependentLookup = 267,

        // - list and custom field type names matched by the DTO correctors and list field mappings
        Boolean = 268,
        BooleanCustomFields = 269,
        BoxDate = 270,
        BoxDateTime = 271,
        Multiselect = 272,
        SQLLookUp = 273,
        SQLSubLookUp = 274,
        SQLLookUpSub = 275,
        FieldLookUp = 276,
        User = 277,
        MultipleUser = 278,
        NumericDecimalPlace0 = 279,
        NumericDecimalPlace1 = 280,
        NumericDecimalPlace2 = 281,
        NumericDecimalPlace3 = 282,
        NumericDecimalPlace4 = 283,
        NumericDecimalPlace5 = 284,
        StateList = 285,
        CountryList = 286,
        Combobox = 287,
        UsersAllUsers = 288,
        UsersProjectMembers = 289,
        Autocomplete = 290,
        ListLookup = 291,
        // Field and editor types the internal API services name (editor tabs, grids, search, list custom
        // fields); their names are sent to the client and compared with stored type names, so each has
        // its own value.
        AutoNumber = 292,
        BOOL = 293,
        BugZillaLink = 294,
        ButtonGroup = 295,
        CheckBoxField = 296,
        Combo = 297,
        ComboBoxSmall = 298,
        Currency = 299,
        DATETime = 300,
        Database = 301,
        DateField = 302,
        DateTimeReadOnly = 303,
        Decimal = 304,
        DocNum = 305,
        DurationMinutes = 306,
        FileHyperlink = 307,
        FileSelect = 308,
        FolderSelect = 309,
        GridBool = 310,
        GridDate = 311,
        GridFloat = 312,
        GridLink = 313,
        GridLookup = 314,
        GridNumber = 315,
        GridRichText = 316,
        GridText = 317,
        GridUser = 318,
        HTML = 319,
        HTMLEditor = 320,
        HTMLMEMO = 321,
        Integer = 322,
        LINK = 323,
        LabelValue = 324,
        LargeString = 325,
        LargeText = 326,
        LimitCurrency = 327,
        LimitCurrency2 = 328,
        LimitDate = 329,
        LimitField = 330,
        LimitNumber = 331,
        LimitText = 332,
        LinkField = 333,
        LookupField = 334,
        MEMO = 335,
        MediumText = 336,
        MediumTextWW = 337,
        Memo = 338,
        MultiCategorisation = 339,
        MultiChoice = 340,
        MultiReference = 341,
        MultiSelectCombobox = 342,
        MultilineText = 343,
        MultipleSelectListField = 344,
        MultipleText = 345,
        MultiselectList = 346,
        MultiselectWW = 347,
        Number = 348,
        NumericInteger = 349,
        NumericSlider = 350,
        Param = 351,
        Password = 352,
        Percentage = 353,
        PersonList = 354,
        PersonSingle = 355,
        RadioGroup = 356,
        RequirementLink = 357,
        RichText = 358,
        RichTextArea = 359,
        RichTextEditorForTests = 360,
        SelectList = 361,
        SelectListWW = 362,
        ShortTextfield = 363,
        Single_Selection_ChoiceListField = 364,
        System = 365,
        TINYLINK = 366,
        TINYTEXT = 367,
        TextArea = 368,
        TextAreaLarge = 369,
        TextBoxDateTime = 370,
        TextField = 371,
        Textarea = 372,
        Timestamp = 373,
        TreeView = 374,
        Url = 375,
        UserCombo = 376
    }
}
