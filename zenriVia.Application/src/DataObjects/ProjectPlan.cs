/*
 * Holds one project plan: its id, name, owner, assignee, status and percent complete, together
 * with an array of tasks and an array of resources. Every member is a plain get/set over its own
 * field. Nothing is computed from the tasks, and nothing links a task to a resource. Both arrays
 * are null until assigned.
 */
namespace zenriVia.Application.DataObjects
{
    public class ProjectPlan
    {
        public ProjectPlan()
        {
        }

        private int _ProjPlanId;
        public int ProjPlanId
        {
            get
            {
                return _ProjPlanId;
            }
            set
            {
                _ProjPlanId = value;
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        private int _OwnerUserId;
        public int OwnerUserId
        {
            get
            {
                return _OwnerUserId;
            }
            set
            {
                _OwnerUserId = value;
            }
        }

        /// <summary>
        /// The owner and assignee names are stored separately from their ids and are not updated
        /// when an id changes.
        /// </summary>
        private string _OwnerUserName;
        public string OwnerUserName
        {
            get
            {
                return _OwnerUserName;
            }
            set
            {
                _OwnerUserName = value;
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

        private string _StatusCode;
        public string StatusCode
        {
            get
            {
                return _StatusCode;
            }
            set
            {
                _StatusCode = value;
            }
        }

        /// <summary>
        /// This is a stored int, not derived from Tasks, and no range is enforced, so it stays
        /// whatever was last assigned even when tasks change.
        /// </summary>
        private int _ActPctComplete;
        public int ActPctComplete
        {
            get
            {
                return _ActPctComplete;
            }
            set
            {
                _ActPctComplete = value;
            }
        }

        /// <summary>
        /// The array is stored and returned by reference, so changing an element through the getter
        /// changes the plan's own tasks; it is null until set.
        /// </summary>
        private PPTask[] _Tasks;
        public PPTask[] Tasks
        {
            get
            {
                return _Tasks;
            }
            set
            {
                _Tasks = value;
            }
        }

        /// <summary>
        /// Resources are kept apart from Tasks, and nothing here matches a task's AssigneeUserId to
        /// a resource's UserId.
        /// </summary>
        private PPResource[] _Resources;
        public PPResource[] Resources
        {
            get
            {
                return _Resources;
            }
            set
            {
                _Resources = value;
            }
        }
    }
}
