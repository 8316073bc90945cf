/*
 * Defines negative pseudo-user IDs that stand for assignment actions rather than real users, with
 * their display captions, and turns them into Combobox items for pick lists.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Common
{
    public static class WorkflowUserHelper
    {

        public const int RemoveAssignee = -1;
        public const int SetAssigneeToFunctionalArea = -2;
        public const int AssignToOwner = -3;
        public const int AssignToCurrentUser = -4;


        private static readonly Dictionary<int, string> _specialUsers = new Dictionary<int, string>
        {
            { RemoveAssignee,"[Remove Assignment]" },
            { SetAssigneeToFunctionalArea,"[Set to Functional Area Assignee]" },
            { AssignToOwner,"[Assign to Owner]" },
            { AssignToCurrentUser, "[User currently logged in]" }
        };

        /// <summary>
        /// Any ID outside the four special values gives null; Value holds the ID as text, e.g. "-3"
        /// for AssignToOwner.
        /// </summary>
        public static Combobox GetSpecialUser(int userId)
        {
            if (!_specialUsers.ContainsKey(userId))
                return null;

            return new Combobox
            {
                Value = userId.ToString(),
                Caption = _specialUsers[userId]
            };
        }

        /// <summary>
        /// A new list of all four items is built on each call, so callers may change it without
        /// touching the shared dictionary.
        /// </summary>
        public static List<Combobox> GetSpecialUsers()
        {
            return _specialUsers.Select(x => new Combobox
            {
                Value = x.Key.ToString(),
                Caption = x.Value
            }).ToList();
        }
    }
}
