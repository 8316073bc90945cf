/*
 * Holds the description of one custom field: an entity code, a field number, a name, a type, a
 * size and a required flag. Each is a read-write property over a private field with no checks. The
 * required flag is kept as a string, and the number and size are ints that default to zero, so an
 * unset object reads number 0, size 0 and null for every string.
 */
#pragma warning disable 1591

namespace zenriVia.Application.DataObjects
{
    public class CustomField
    {
        public CustomField()
        {
        }

        private string _EntityCode;
        public string EntityCode
        {
            get
            {
                return _EntityCode;
            }
            set
            {
                _EntityCode = value;
            }
        }

        private int _CustomFieldNbr;
        public int CustomFieldNbr
        {
            get
            {
                return _CustomFieldNbr;
            }
            set
            {
                _CustomFieldNbr = value;
            }
        }

        private string _FieldName;
        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                _FieldName = value;
            }
        }

        private string _FieldType;
        public string FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                _FieldType = value;
            }
        }

        private int _FieldSize;
        public int FieldSize
        {
            get
            {
                return _FieldSize;
            }
            set
            {
                _FieldSize = value;
            }
        }

        private string _IsRequired;
        public string IsRequired
        {
            get
            {
                return _IsRequired;
            }
            set
            {
                _IsRequired = value;
            }
        }
    }
}
