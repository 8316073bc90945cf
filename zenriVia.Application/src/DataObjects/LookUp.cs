/*
 * Holds a lookup's type, its description and a list of string values. The empty constructor leaves
 * all three null, so Values must be assigned a list before anything is added to it.
 */
using System.Collections.Generic;

namespace zenriVia.Application.DataObjects
{
    public class LookUp
    {
        public LookUp()
        {
        }

        #region Properties

        private string _Type;
        public string Type
        {
            get 
            {
                return _Type;
            }
            set 
            {
                _Type = value;
            }
        }


        private string _Description;
        public string Description
        {
            get 
            {
                return _Description;
            }
            set 
            {
                _Description = value;
            }
        }


        /// <summary>
        /// The getter returns the stored list itself, so adding or removing through it changes this
        /// object's contents directly.
        /// </summary>
        private List<string> _Values;
        public List<string> Values
        {
            get 
            {
                return _Values;
            }
            set 
            {
                _Values = value;
            }
        }

        #endregion
    }
}
