/*
 * Holds one task row of a project plan: identity, name, nesting information, estimated and actual
 * dates and hours, estimated cost, predecessor text, sequence number and work. Every member is a
 * plain get/set over its own field. No value is derived from another, and no rule such as start
 * before finish is enforced. ProjectPlan keeps these in an array next to its resources.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class PPTask
    {
        public PPTask()
        {
        }

        private int _TaskId;
        public int TaskId
        {
            get
            {
                return _TaskId;
            }
            set
            {
                _TaskId = value;
            }
        }

        private string _TaskName;
        public string TaskName
        {
            get
            {
                return _TaskName;
            }
            set
            {
                _TaskName = value;
            }
        }

        /// <summary>
        /// This flag is a string rather than a bool, so any text can be stored, and this class does
        /// not define which values count as a parent.
        /// </summary>
        private string _IsParent;
        public string IsParent
        {
            get
            {
                return _IsParent;
            }
            set
            {
                _IsParent = value;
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
        /// No reference to a parent task is kept, so any nesting has to be worked out by other code
        /// from Indent, IsParent and the order of tasks.
        /// </summary>
        private int _Indent;
        public int Indent
        {
            get
            {
                return _Indent;
            }
            set
            {
                _Indent = value;
            }
        }

        /// <summary>
        /// EstStart and EstFinish are not compared, so a finish earlier than the start is accepted
        /// as given.
        /// </summary>
        private System.DateTime _EstStart;
        public System.DateTime EstStart
        {
            get
            {
                return _EstStart;
            }
            set
            {
                _EstStart = value;
            }
        }

        private System.DateTime _EstFinish;
        public System.DateTime EstFinish
        {
            get
            {
                return _EstFinish;
            }
            set
            {
                _EstFinish = value;
            }
        }

        private int _AssigneeUserId;
        public int AssigneeUserId
        {
            get
            {
                return _AssigneeUserId;
            }
            set
            {
                _AssigneeUserId = value;
            }
        }

        private string _AssignedToName;
        public string AssignedToName
        {
            get
            {
                return _AssignedToName;
            }
            set
            {
                _AssignedToName = value;
            }
        }

        /// <summary>
        /// Hours and cost are independent fields; EstCostInt is not worked out here from EstHrs and
        /// a resource's StandardRate, so setting one leaves the other unchanged.
        /// </summary>
        private decimal _EstHrs;
        public decimal EstHrs
        {
            get
            {
                return _EstHrs;
            }
            set
            {
                _EstHrs = value;
            }
        }

        private decimal _EstCostInt;
        public decimal EstCostInt
        {
            get
            {
                return _EstCostInt;
            }
            set
            {
                _EstCostInt = value;
            }
        }

        /// <summary>
        /// There is an actual start and actual hours but no actual finish in this class, and
        /// ActStart is not checked against EstStart.
        /// </summary>
        private System.DateTime _ActStart;
        public System.DateTime ActStart
        {
            get
            {
                return _ActStart;
            }
            set
            {
                _ActStart = value;
            }
        }


        private decimal _ActHrs;
        public decimal ActHrs
        {
            get
            {
                return _ActHrs;
            }
            set
            {
                _ActHrs = value;
            }
        }


        /// <summary>
        /// Held as text, so it can carry any string; nothing in this class parses it or checks it
        /// against other tasks' SeqNum or TaskId.
        /// </summary>
        private string _PredNum;
        public string PredNum
        {
            get
            {
                return _PredNum;
            }
            set
            {
                _PredNum = value;
            }
        }


        /// <summary>
        /// SeqNum is a separate value from TaskId, and neither is checked for uniqueness here.
        /// </summary>
        private int _SeqNum;
        public int SeqNum
        {
            get
            {
                return _SeqNum;
            }
            set
            {
                _SeqNum = value;
            }
        }


        /// <summary>
        /// Work is an int while EstHrs is decimal, so a fractional amount such as 7.5 cannot be
        /// held in Work.
        /// </summary>
        private int _Work;
        public int Work
        {
            get
            {
                return _Work;
            }
            set
            {
                _Work = value;
            }
        }
    }
}
