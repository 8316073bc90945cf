namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
    /// <summary>
    /// Field schema. Custom and CustomId are only meaningful for custom fields. CustomId is 0 when
    /// absent.
    /// </summary>
    public class SchemaDTO
    {
        /*
             
             string,
             option,
             array,
             group,
             priority	
         */

        public string Type { get; set; }

        /* 
        The JSON type of each item in the custom fiels instace. Only populated for fields with type array.

            string,
            number,	
            user,
            version	
        */
        public string Items { get; set; }
        public string Custom { get; set; }
        public int CustomId { get; set; }
        public string System { get; set; }

    }
}
