/*
 * Holds one test step as a mutable record of fourteen private fields, each exposed by a matching
 * property with no logic in between. The parameterless constructor does nothing, so values stay at
 * their language defaults until set.
 */
using System;

namespace zenriVia.Application.DataObjects
{
#pragma warning disable 649
    /// <summary>
    /// TestStep object
    /// </summary>
    public class TestStep
    {
#pragma warning restore 649
        #region Members

        /// <summary>
        /// TestId and TestStepId default to 0; nothing here requires them to be set or positive.
        /// </summary>
        private int m_intTestId;
        private int m_intTestStepId;
        private string m_strTitle;
        /// <summary>
        /// Seq is stored as given, with no check for gaps or duplicates among a test's steps.
        /// </summary>
        private int m_intSeq;
        /// <summary>
        /// IsStoppedOnFail is a string, returned exactly as set and null until assigned; it is not
        /// parsed into bool.
        /// </summary>
        private string m_strIsStoppedOnFail;
        private string m_strStep;
        private string m_strExpectedResult;
        /// <summary>
        /// Unset dates read as DateTime.MinValue, since DateTime cannot be null.
        /// </summary>
        private DateTime m_dteDateCreated;
        private DateTime m_dteDateUpdated;
        private int m_intCreateUserId;
        private int m_intUpdateUserId;
        /// <summary>
        /// ScriptName and ScriptSourceId are separate values; setting one does not update the
        /// other.
        /// </summary>
        private string m_strScriptName;
        private int m_intNbrFiles;
        private int m_intScriptSourceId;

        #endregion

        #region Constructors

        /// <summary>
        /// Does no work, so Step, ExpectedResult and Title start as null and must be assigned
        /// before any code reads them as text.
        /// </summary>
        public TestStep()
        {
        }

        #endregion

        #region Properties

        public int TestId
        {
            get { return m_intTestId; }
            set { m_intTestId = value; }
        }

        public int TestStepId
        {
            get { return m_intTestStepId; }
            set { m_intTestStepId = value; }
        }

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        public int Seq
        {
            get { return m_intSeq; }
            set { m_intSeq = value; }
        }

        public string IsStoppedOnFail
        {
            get { return m_strIsStoppedOnFail; }
            set { m_strIsStoppedOnFail = value; }
        }

        public string Step
        {
            get { return m_strStep; }
            set { m_strStep = value; }
        }

        public string ExpectedResult
        {
            get { return m_strExpectedResult; }
            set { m_strExpectedResult = value; }
        }

        public DateTime DateCreated
        {
            get { return m_dteDateCreated; }
            set { m_dteDateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return m_dteDateUpdated; }
            set { m_dteDateUpdated = value; }
        }

        public int CreateUserId
        {
            get { return m_intCreateUserId; }
            set { m_intCreateUserId = value; }
        }

        public int UpdateUserId
        {
            get { return m_intUpdateUserId; }
            set { m_intUpdateUserId = value; }
        }

        public string ScriptName
        {
            get { return m_strScriptName; }
            set { m_strScriptName = value; }
        }

        public int NbrFiles
        {
            get { return m_intNbrFiles; }
            set { m_intNbrFiles = value; }
        }

        public int ScriptSourceId
        {
            get { return m_intScriptSourceId; }
            set { m_intScriptSourceId = value; }
        }
        #endregion
    }
}
