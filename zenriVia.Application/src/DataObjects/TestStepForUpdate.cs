/*
 * Gives a writable view of an existing TestStep limited to eleven of its properties; every
 * accessor reads or writes the wrapped instance directly, so updates land on the original object.
 * Title, ScriptName and NbrFiles are not exposed and keep whatever the wrapped step already holds.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class TestStepForUpdate
    {
        #region Members

        /// <summary>
        /// Assigned only by the public constructor; a null value makes every accessor throw
        /// NullReferenceException.
        /// </summary>
        private TestStep _TestStep;

        #endregion

        #region Properties
        public int TestId
        {
            get { return _TestStep.TestId; }
            set { _TestStep.TestId = value; }
        }

        public int TestStepId
        {
            get { return _TestStep.TestStepId; }
            set { _TestStep.TestStepId = value; }
        }

        public int Seq
        {
            get { return _TestStep.Seq; }
            set { _TestStep.Seq = value; }
        }

        public string IsStoppedOnFail
        {
            get { return _TestStep.IsStoppedOnFail; }
            set { _TestStep.IsStoppedOnFail = value; }
        }

        public string Step
        {
            get { return _TestStep.Step; }
            set { _TestStep.Step = value; }
        }

        public string ExpectedResult
        {
            get { return _TestStep.ExpectedResult; }
            set { _TestStep.ExpectedResult = value; }
        }

        public DateTime DateCreated
        {
            get { return _TestStep.DateCreated; }
            set { _TestStep.DateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return _TestStep.DateUpdated; }
            set { _TestStep.DateUpdated = value; }
        }

        public int CreateUserId
        {
            get { return _TestStep.CreateUserId; }
            set { _TestStep.CreateUserId = value; }
        }

        public int UpdateUserId
        {
            get { return _TestStep.UpdateUserId; }
            set { _TestStep.UpdateUserId = value; }
        }

        public int ScriptSourceId
        {
            get { return _TestStep.ScriptSourceId; }
            set { _TestStep.ScriptSourceId = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves _TestStep null, so any property used on such an instance throws.
        /// </summary>
        private TestStepForUpdate()
        {
           
        }

        /// <summary>
        /// Stores the reference as passed, with no null check.
        /// </summary>
        public TestStepForUpdate(TestStep TestStep)
        {
            _TestStep = TestStep;
        }

        #endregion
    }
}
