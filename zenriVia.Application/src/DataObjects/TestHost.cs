/*
 * Holds one test host's connection details, such as address, account, domain and path, as plain
 * get/set properties over private fields. Unlike the other data objects here it does not derive
 * from Custom and has no wrapper type. Values are stored and returned exactly as given, with no
 * format check on IpAddress or Path.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class TestHost
    {
        /// <summary>
        /// Empty constructor, so ints start at 0, strings at null and DateUpdated at
        /// DateTime.MinValue.
        /// </summary>
        public TestHost()
        {


        }


        public int TestHostId
        {
            get { return _TestHostId; }
            set { _TestHostId = value; }
        }

        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public string IpAddress
        {
            get { return _IpAddress; }
            set { _IpAddress = value; }
        }
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }
        public DateTime DateUpdated
        {
            get { return _DateUpdated; }
            set { _DateUpdated = value; }
        }
        public int UpdateUserId
        {
            get { return _UpdateUserId; }
            set { _UpdateUserId = value; }
        }
        #region Member variables
        /// <summary>
        /// These fields have no access modifier, so they are private by C# default and reachable
        /// only through the properties.
        /// </summary>
        int _TestHostId;
        int _ProjId;
        string _Title;
        string _Description;
        string _IpAddress;
        string _UserName;
        string _Password;
        string _Domain;
        string _Path;
        DateTime _DateUpdated;
        int _UpdateUserId;
        #endregion
    }

}
