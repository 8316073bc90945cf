/*
 * Exposes a narrower, writable view of an existing TestSetItem limited to ten of its properties,
 * each reading and writing straight through to the wrapped instance. Because the wrapper holds a
 * reference, changes appear on the original object at once. Names, counts and test-level details
 * are not reachable through this view and stay as they were on the wrapped item.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class TestSetItemForUpdate
    {
        #region Members

        /// <summary>
        /// Set only by the public constructor; if it is null, every property access throws a
        /// NullReferenceException.
        /// </summary>
        private TestSetItem _TestSetItem;

        #endregion

        #region Properties
        public int TestSetItemId
        {
            get { return _TestSetItem.TestSetItemId; }
            set { _TestSetItem.TestSetItemId = value; }
        }

        public int TestSetId
        {
            get { return _TestSetItem.TestSetId; }
            set { _TestSetItem.TestSetId = value; }
        }

        public int TestId
        {
            get { return _TestSetItem.TestId; }
            set { _TestSetItem.TestId = value; }
        }

        public int Seq
        {
            get { return _TestSetItem.Seq; }
            set { _TestSetItem.Seq = value; }
        }

        public string IsActive
        {
            get { return _TestSetItem.IsActive; }
            set { _TestSetItem.IsActive = value; }
        }

        public string IsStoppedOnFail
        {
            get { return _TestSetItem.IsStoppedOnFail; }
            set { _TestSetItem.IsStoppedOnFail = value; }
        }

        public DateTime DateCreated
        {
            get { return _TestSetItem.DateCreated; }
            set { _TestSetItem.DateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return _TestSetItem.DateUpdated; }
            set { _TestSetItem.DateUpdated = value; }
        }

        public int CreateUserId
        {
            get { return _TestSetItem.CreateUserId; }
            set { _TestSetItem.CreateUserId = value; }
        }

        public int UpdateUserId
        {
            get { return _TestSetItem.UpdateUserId; }
            set { _TestSetItem.UpdateUserId = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves _TestSetItem null, so an instance made this way fails on its first property
        /// access.
        /// </summary>
        private TestSetItemForUpdate()
        {
           
        }

        public TestSetItemForUpdate(TestSetItem TestSetItem)
        {
            _TestSetItem = TestSetItem;
        }

        #endregion
    }
}
