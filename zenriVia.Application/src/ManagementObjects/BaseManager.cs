/*
 * Generic base for entity managers that read and delete records through a late-bound business
 * object, named from a fixed prefix plus the entity code, and map the returned recordset rows onto
 * entities made by an IEntityFactory. Each public method gets a session from PersonManager and
 * stamps it with the entity code before any business-object call. It then adds a project
 * restriction to the WHERE text, built from the session's ProjId and the caller's ProjIds. It
 * calls the business object's Load with named arguments and copies by-reference arguments back
 * afterwards.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.EntityFactory;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
	public class BaseManager<T> where T : new()
    {
		/// <summary>
		/// Written into the session's "EntityCode" slot before each call and appended to the
		/// business-object name in GetBusinessObject.
		/// </summary>
		protected readonly string EntityCode;

		/// <summary>
		/// Column name used to match ItemId in Load and Delete and passed as "PKName" to the paged
		/// Load.
		/// </summary>
		private readonly string _primaryKeyField;

		/// <summary>
		/// Formatted into the not-found and no-rights LoadException messages.
		/// </summary>
		private readonly string _nameInExceptions;

		protected readonly IEntityFactory<T> EntityFactory;

		public BaseManager(string entityCode, string primaryKeyField, string nameInExceptions, IEntityFactory<T> entityFactory) : this(entityCode, primaryKeyField, nameInExceptions)
        {
            EntityFactory = entityFactory;
        }

        /// <summary>
        /// Leaves EntityCode, the key field and the exception name unset, so only the factory is
        /// ready.
        /// </summary>
        [Obsolete("You need to refactor manager that uses this constructor. It is subject for deletion.")]
        public BaseManager()
        {
            EntityFactory = new EntityFactory<T>();
        }

		public BaseManager(string entityCode, string primaryKeyField, string nameInExceptions)
		{
            EntityFactory = new EntityFactory<T>();
            this.EntityCode = entityCode;
			this._primaryKeyField = primaryKeyField;
			this._nameInExceptions = nameInExceptions;
		}

		/// <summary>
		/// Creates the business object through late-bound COM activation; derived managers can
		/// override it to supply another object.
		/// </summary>
		protected virtual object GetBusinessObject()
		{
			return Interaction.CreateObject("lormeTro." + this.EntityCode, "");
		}

		/// <summary>
		/// Runs two Load calls: one returns count(*) for the whole match, and one returns the page.
		/// Returns that total together with the page's entities.
		/// </summary>
		public virtual CollectionOfEntities<T> LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int? Limit, int? Offset)
		{
			int index = 0;
			object session = PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(session, new object[]
			{
				"EntityCode",
				this.EntityCode
			}, null);
			string condition = Utilities.TryToParseCondition(strXML, Sorting, Limit.GetValueOrDefault(0), Offset.GetValueOrDefault(0), Activator.CreateInstance<T>());
			object businessObject = this.GetBusinessObject();
			// With ProjIds [7, 9] and session ProjId 5, the text becomes "(cond) AND (ProjId=5 OR
			// ProjId = 7 OR ProjId = 9)" once the closing parenthesis below is added.
			string where = string.Format("({0}) AND (ProjId={1}", condition, NewLateBinding.LateIndexGet(session, new object[]
			{
				"ProjId"
			}, null));
			if (AuthenticationData.ProjIds != null)
			{
				where = AuthenticationData.ProjIds.Aggregate(where, (string current, int projId) => current + string.Format(" OR ProjId = {0}", projId));
			}
			where += ")";
			object[] args = new object[]
			{
				session,
				where,
				"count(*) as 'count'"
			};
			// A true flag lets the callee's by-reference parameter write back, and after the call
			// each flag tells whether that happened. The following ifs copy only those values
			// back.
			bool[] copyBack = new bool[]
			{
				true,
				true,
				false
			};
			object countResult = NewLateBinding.LateGet(businessObject, null, "Load", args, new string[]
			{
				"Session",
				"Where",
				"Fields"
			}, null, copyBack);
			if (copyBack[0])
			{
				session = RuntimeHelpers.GetObjectValue(args[0]);
			}
			if (copyBack[1])
			{
				where = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
			}
			// Reads the "count" field's value from the first result, which is the total before
			// paging.
			int totalCount = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(countResult, new object[]
			{
				"count"
			}, null), null, "value", new object[0], null, null, null));
			// Offsets are zero-based but the range is one-based. With Offset 20 and Limit 10 the
			// page is rows 21 to 30. With no Limit the end is Offset plus the total, so Offset 0
			// with 57 matches gives rows 1 to 57.
			int beginRange = checked(Offset.GetValueOrDefault(0) + 1);
			int endRange = checked(Offset.GetValueOrDefault(0) + Limit.GetValueOrDefault(totalCount));
			args = new object[]
			{
				session,
				where,
				Sorting,
				beginRange,
				endRange,
				this._primaryKeyField
			};
			copyBack = new bool[]
			{
				true,
				true,
				true,
				true,
				true,
				false
			};
			object result = NewLateBinding.LateGet(businessObject, null, "Load", args, new string[]
			{
				"Session",
				"Where",
				"OrderBy",
				"BeginRange",
				"EndRange",
				"PKName"
			}, null, copyBack);
			if (copyBack[0])
			{
				session = RuntimeHelpers.GetObjectValue(args[0]);
			}
			if (copyBack[1])
			{
				where = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
			}
			if (copyBack[2])
			{
				Sorting = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[2]), typeof(string));
			}
			if (copyBack[3])
			{
				beginRange = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[3]), typeof(int));
			}
			if (copyBack[4])
			{
				endRange = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[4]), typeof(int));
			}
			object recordset = RuntimeHelpers.GetObjectValue(result);
			T[] items;
			// Sizes the array from RecordCount, and uses an empty array when the count is zero or
			// negative.
			if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(recordset, null, "RecordCount", new object[0], null, null, null), 0, false))
			{
				items = new T[checked(Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(recordset, null, "RecordCount", new object[0], null, null, null), 1)) + 1)];
			} else
			{
				items = new T[0];
			}
			// Walks the recordset until EOF, filling one factory-made entity per row in order.
			while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(recordset, null, "EOF", new object[0], null, null, null))))
			{
				T item = this.EntityFactory.Create();
				object boxedItem = item;
				// FillObjectFromRS takes the entity boxed by ref, so it is unboxed again
				// afterwards. This matters when T is a value type.
				Utilities.FillObjectFromRS(ref boxedItem, ref recordset);
				item = Conversions.ToGenericParameter<T>(boxedItem);
                items[index] = item;
				index = checked(index + 1);
				NewLateBinding.LateCall(recordset, null, "MoveNext", new object[0], null, null, null, true);
			}
            return new CollectionOfEntities<T>(totalCount, items);
		}

		/// <summary>
		/// When ItemId is 0, returns a fresh factory entity without querying.
		/// </summary>
		public virtual T Load(AuthenticationData AuthenticationData, int ItemId)
		{
			T item = this.EntityFactory.Create();
			object session = PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(session, new object[]
			{
				"EntityCode",
				this.EntityCode
			}, null);
			if (ItemId != 0)
			{
				object businessObject = this.GetBusinessObject();
				// The key test is combined with a ProjId clause that any ProjId satisfies. The
				// project check happens later through the recordset Filter, so a missing row and a
				// forbidden row raise different errors.
				string where = string.Format("{0}={1} AND ((ProjId=0 OR ProjId<>0)", this._primaryKeyField, ItemId);
				if (AuthenticationData.ProjIds != null)
				{
					where = AuthenticationData.ProjIds.Aggregate(where, (string current, int projId) => current + string.Format(" OR ProjId = {0}", projId));
				}
				where += ")";
				object[] args = new object[]
				{
					session,
					where
				};
				bool[] copyBack = new bool[]
				{
					true,
					true
				};
				object result = NewLateBinding.LateGet(businessObject, null, "Load", args, new string[]
				{
					"Session",
					"Where"
				}, null, copyBack);
				if (copyBack[0])
				{
					session = RuntimeHelpers.GetObjectValue(args[0]);
				}
				if (copyBack[1])
				{
					where = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
				}
				object recordset = RuntimeHelpers.GetObjectValue(result);
				if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(recordset, null, "EOF", new object[0], null, null, null))))
				{
					// Keeps the row's ProjId before filtering so the no-rights message can report
					// it.
					int itemProjId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(recordset, new object[]
					{
						"ProjId"
					}, null), null, "Value", new object[0], null, null, null));
					// A null or empty ProjIds limits the filter to the session's project.
					// Otherwise only the listed projects are allowed, for example [7, 9] gives
					// "ProjId=7 OR ProjId=9".
					if (Information.IsNothing(AuthenticationData.ProjIds))
					{
						where = string.Format("ProjId={0}", NewLateBinding.LateIndexGet(session, new object[]
						{
							"ProjId"
						}, null));
					} else
					{
						if (AuthenticationData.ProjIds.Length == 0)
						{
							where = string.Format("ProjId={0}", NewLateBinding.LateIndexGet(session, new object[]
							{
								"ProjId"
							}, null));
						} else
						{
							where = "";
							int[] projIds = AuthenticationData.ProjIds;
							for (int i = 0; i < projIds.Length; i = checked(i + 1))
							{
								int projId = projIds[i];
								where = where + (where.Length == 0 ? "" : " OR ") + "ProjId=" + Conversions.ToString(projId);
							}
						}
					}
					NewLateBinding.LateSet(recordset, null, "Filter", new object[]
					{
						where
					}, null, null);
					// Rows that survive the filter are filled into the entity. If none survive,
					// the record exists but lies outside the allowed projects.
					if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(recordset, null, "EOF", new object[0], null, null, null))))
					{
						object boxedItem = item;
						Utilities.FillObjectFromRS(ref boxedItem, ref recordset);
						item = Conversions.ToGenericParameter<T>(boxedItem);
					} else
					{
						throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, this._nameInExceptions, itemProjId));
					}
				} else
				{
					throw new LoadException(string.Format(MessageStrings.NotFoundMessage, this._nameInExceptions));
				}
			}
			return item;
		}

		/// <summary>
		/// Does nothing for ItemId 0, or when no record with that key exists in the session's
		/// project. Either way no exception is raised.
		/// </summary>
		public virtual void Delete(AuthenticationData AuthenticationData, int ItemId)
		{
			object session = PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(session, new object[]
			{
				"EntityCode",
				this.EntityCode
			}, null);
			if (ItemId != 0)
			{
				object businessObject = this.GetBusinessObject();
				// Unlike Load, only the session's ProjId is accepted here; ProjIds from the
				// authentication data are not used.
				string where = string.Format("{0}={1} AND ProjId={2}", this._primaryKeyField, ItemId, NewLateBinding.LateIndexGet(session, new object[]
				{
					"ProjId"
				}, null));
				object[] args = new object[]
				{
					session,
					where
				};
				bool[] copyBack = new bool[]
				{
					true,
					true
				};
				object result = NewLateBinding.LateGet(businessObject, null, "Load", args, new string[]
				{
					"Session",
					"Where"
				}, null, copyBack);
				if (copyBack[0])
				{
					session = RuntimeHelpers.GetObjectValue(args[0]);
				}
				if (copyBack[1])
				{
					where = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
				}
				// Deletes only when the existence check returned at least one row.
				if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(result), null, "EOF", new object[0], null, null, null))))
				{
					args = new object[]
					{
						session,
						ItemId
					};
					copyBack = new bool[]
					{
						true,
						true
					};
					// Delete is invoked positionally with session and ItemId, and its return value
					// is ignored.
					NewLateBinding.LateCall(businessObject, null, "Delete", args, null, null, copyBack, true);
					if (copyBack[0])
					{
						session = RuntimeHelpers.GetObjectValue(args[0]);
					}
					if (copyBack[1])
					{
						ItemId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(int));
					}
				}
			}
		}

		/// <summary>
		/// Needs no authentication data and sets no session or entity code. It passes the id, field
		/// name and app code by name to the business object's GetFieldValue.
		/// </summary>
		public virtual string GetFieldValue(int ItemId, string appCode, string fieldName)
		{
			object businessObject = this.GetBusinessObject();
			object[] args = new object[]
			{
				ItemId,
				fieldName,
				appCode
			};
			bool[] copyBack = new bool[]
			{
				true,
				true,
				true
			};
			object result = NewLateBinding.LateGet(businessObject, null, "GetFieldValue", args, new string[]
			{
				"Id",
				"fieldName",
				"appCode"
			}, null, copyBack);
			if (copyBack[0])
			{
				ItemId = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(int));
			}
			if (copyBack[1])
			{
				fieldName = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
			}
			if (copyBack[2])
			{
				appCode = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[2]), typeof(string));
			}
			// Converts the late-bound result to a string with VB conversion rules.
			return Conversions.ToString(result);
		}
    }
}
