/*
 * Holds one field's metadata from the create-metadata reply and flattens nested allowed values.
 * The AllowedValues setter appends a derived entry for each parent/child pair, so a child choice
 * appears next to its parent. AllowedValuesList and AllowedValuesAsDictionary both read that
 * flattened list, and the getter never returns null.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public class FieldDTO
    {

        public List<AllowedValueDTO> AllowedValuesList
        {
            get
            {
                // AllowedValues never returns null, so the ?. guards never fire; the result is a
                // new list over the same items, so adding to it leaves the stored list unchanged.
                return AllowedValues?.Select(aw=> aw)?.ToList();
            }
        }

        public List<string> Operations { get; set; }
        public Dictionary<string, string> AllowedValuesAsDictionary ()
        {

            // Uses Value, or Name when Value is null; e.g. {Id "1", Value null, Name "High"} gives
            // "1" → "High". A repeated Id makes ToDictionary throw.
            return AllowedValues?.ToDictionary(av => av.Id, av => av.Value ?? av.Name);

        }
        List<AllowedValueDTO> _allowedValues;
        public List<AllowedValueDTO> AllowedValues
        {
            get
            {
                // An unset field gives a new empty list on each read, and that list is not stored.
                if (_allowedValues == null)
                {
                    return new List<AllowedValueDTO>();
                }
                return _allowedValues;
            }
            set {
                if (value == null)
                {
                    _allowedValues = new List<AllowedValueDTO>();
                    return;
                }

                try
                {
                    // Parents without Children add nothing. For example, parent {Id "10", Value
                    // "Red"} with child {Id "11", Value "Dark"} gives {Id "10-11", Value
                    // "Red/Dark"}. Only Id and Value are set, so Name stays null.
                    var changedChildren = value
                        .Where(v => v.Children != null)
                        .SelectMany(v => v.Children, (v, c) => new AllowedValueDTO()
                        {
                            Id = v.Id + "-" + c.Id,
                            Value = v.Value + "/" + c.Value
                        })
                        .ToList();

                    // The original values come first and the derived child entries follow them.
                    var allValues = value.ToList();
                    allValues.AddRange(changedChildren);
                    _allowedValues = allValues;
                }
                catch (Exception)
                {
                    // Any exception while flattening, such as a null element in the input, leaves
                    // the list empty and drops every value.
                    _allowedValues = new List<AllowedValueDTO>();

                }
                

            }
        }
        public bool Required { get; set; }
        public SchemaDTO Schema { get; set; }
        public string Name { get; set; }
        public bool HasDefaultValue { get; set; }
    }
}
