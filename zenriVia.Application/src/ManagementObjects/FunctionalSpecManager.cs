/*
 * Manages functional spec records by delegating to a late-bound COM business object created from a
 * ProgID. Update and Add both obtain a session from PersonManager and stamp it with the entity
 * code used for custom fields and notes. They then load a recordset through GetForUpdate, copy the
 * FunctionalSpec values into it and validate it before writing. Update writes only an existing
 * record whose ProjId matches the session's project. Add passes the fields individually and
 * returns the business object's result as an integer, while UpdateFields skips the session and
 * business object and hands the chosen field names to a shared utility.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
	public class FunctionalSpecManager : CustomBaseManager<DataObjects.FunctionalSpec>
	{
		#region Constructors
		/// <summary>
		/// Entity code written into the session by Update and Add and passed to UpdateFields; the
		/// constructors pass the same text as a literal, so a change here must be mirrored there.
		/// </summary>
		public const string MyEntityCode = "FunctionalSpecs";
		/// <summary>
		/// Primary key column name shared by both constructors and UpdateFields.
		/// </summary>
		private const string PkFieldName = "FunctSpecId";

		public FunctionalSpecManager(EntityFactory.IEntityFactory<DataObjects.FunctionalSpec> entityFactory) : base("FunctionalSpecs", PkFieldName, "Requirement", entityFactory)
		{
		}

		public FunctionalSpecManager() : base("FunctionalSpecs", PkFieldName, "Requirement")
		{
		}
		#endregion
		/// <summary>
		/// Each call creates a fresh late-bound instance, so Update and Add never share business
		/// object state.
		/// </summary>
		protected override object GetBusinessObject()
		{
			dynamic oFuncSpec = Interaction.CreateObject("lormeTro.FunctionalSpecs");
			return oFuncSpec;
		}

		public void Update(DataObjects.AuthenticationData AuthenticationData, DataObjects.FunctionalSpec FunctionalSpec, bool SendEmailAlert)
		{
			dynamic session = PersonManager.GetSession(AuthenticationData);
			session["EntityCode"] = MyEntityCode;
			session["NotesEntityCode"] = MyEntityCode;
			session["FormName"] = MyEntityCode;		// used for retrieving the correct custom fields definitions
			if (!SendEmailAlert)
			{
				session["Email"] = null;
			}
			// An id of zero means the spec has no record yet, and Update then returns without
			// doing anything; Add is the path for new specs.
			if (FunctionalSpec.FunctSpecId != 0)
			{
				int requirementId = FunctionalSpec.FunctSpecId;

				dynamic oFunctionalSpec = GetBusinessObject();
				dynamic rsBefore = oFunctionalSpec.GetForUpdate(session, requirementId);
				// An empty recordset (EOF) and a record belonging to another project both raise
				// the same InvalidFunctionalSpecId error, so a caller cannot update a spec outside
				// the session's project.
				if (!(bool)Conversions.ToBoolean(rsBefore.EOF))
				{
					// ---------------------------
					//  Checking id
					// ---------------------------
					if (Operators.ConditionalCompareObjectNotEqual(rsBefore.Fields["ProjId"].Value, session["ProjId"], false))
						throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidFunctionalSpecId);
					// Incoming values are copied over the loaded row and validated before the
					// business object writes the recordset back.
					Utilities.FillRSFromObject(rsBefore, FunctionalSpec);
                    Utilities.ValidateRecordset(session, ref rsBefore);

                    oFunctionalSpec.Update(session, rsBefore, SendEmailAlert);
				}
				else
				{
					throw new Exceptions.zenriViaException(My.Resources.MessageStrings.InvalidFunctionalSpecId);
				}
			}
		}

		public int Add(DataObjects.AuthenticationData AuthenticationData, DataObjects.FunctionalSpec FunctionalSpec, bool SendEmailAlert, string NewNotes = null)
		{
			dynamic session = PersonManager.GetSession(AuthenticationData);
			session["EntityCode"] = MyEntityCode;
			session["NotesEntityCode"] = MyEntityCode;
			session["FormName"] = MyEntityCode;		// used for retrieving the correct custom fields definitions
			if (!SendEmailAlert)
			{
				session["Email"] = null;
			}
			dynamic oFunctionalSpec = GetBusinessObject();
			// Id 0 fetches an empty template recordset; it is filled and validated only to check
			// the input, since Add itself receives the values as separate arguments.
			dynamic rsBefore = oFunctionalSpec.GetForUpdate(session, 0);
            Utilities.FillRSFromObject(rsBefore, FunctionalSpec);
            Utilities.ValidateRecordset(session, ref rsBefore);

            // Dates equal to DateTime.MinValue are treated as unset and sent as null; for example
            // a spec whose EstStart was never assigned reaches Add with a null start rather than
            // year 1.
            dynamic result = oFunctionalSpec.Add(session,
												 FunctionalSpec.Title,
				                                 FunctionalSpec.StatusCode,
				                                 FunctionalSpec.Keywords,
				                                 FunctionalSpec.Grouping,
				                                 FunctionalSpec.SubGrouping,
				                                 FunctionalSpec.Description,
				                                 FunctionalSpec.BusinessRule,
				                                 FunctionalSpec.EstHrs,
				                                 FunctionalSpec.ActHrs,
				                                 Interaction.IIf(DateTime.Compare(FunctionalSpec.EstFinish, System.DateTime.MinValue) == 0, null, FunctionalSpec.EstFinish),
				                                 Interaction.IIf(DateTime.Compare(FunctionalSpec.ActFinish, System.DateTime.MinValue) == 0, null, FunctionalSpec.ActFinish),
				                                 FunctionalSpec.Comments,
			                                     Utilities.ShiftCustomFields(FunctionalSpec.CustomFields),
				                                 FunctionalSpec.OwnerUserId,
				                                 FunctionalSpec.AssigneeUserId,
												 NewNotes,
				                                 FunctionalSpec.FolderId,
												 Interaction.IIf(DateTime.Compare(FunctionalSpec.EstStart, System.DateTime.MinValue) == 0, null, FunctionalSpec.EstStart),        
												 Interaction.IIf(DateTime.Compare(FunctionalSpec.ActStart, System.DateTime.MinValue) == 0, null, FunctionalSpec.ActStart),        
												 FunctionalSpec.PctComplete,
												 FunctionalSpec.EstHrsRemaining,
												 FunctionalSpec.OriginalId);

			return Conversions.ToInteger(result);
		}
		/// <summary>
		/// Static, so it runs from an application code alone without authentication data or a
		/// session; the key value comes from FunctSpecId.
		/// </summary>
		public static void UpdateFields(string AppCode, DataObjects.FunctionalSpecForUpdate FunctionalSpec, List<string> FieldsNames)
		{
			Utilities.UpdateEntityFields(AppCode,
										 FunctionalSpec,
										 FieldsNames,
										 MyEntityCode,
										 PkFieldName,
										 FunctionalSpec.FunctSpecId);
		}
	}

}
