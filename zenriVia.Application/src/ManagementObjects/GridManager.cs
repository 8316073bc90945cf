/*
 * Loads the grid column definitions a user has for a form and turns each recordset row into a Grid
 * object. Rows are filtered on user, the session's project and the form name. For columns with
 * drop-down SQL, a second COM object is created once and reused to fetch their list of values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{

	public class GridManager : BaseManager<DataObjects.Grid>
	{

		public GridManager() : base("Grids", "GridId", "Grid")
		{
		}

		public List<DataObjects.Grid> GetAll(DataObjects.AuthenticationData authData, string formName, int projId, int userId)
		{

			dynamic oGridBO = Interaction.CreateObject("lormeTro.Grids");
			dynamic rsGrid = null;
			dynamic session = PersonManager.GetSession(authData);
			session["FormName"] = formName;
			session["EntityCode"] = formName;

			// The form name has single quotes doubled before being embedded in the filter text, so
			// a name containing an apostrophe stays inside its quoted literal.
			dynamic result = oGridBO.Load(session, "UserId=" + Conversions.ToString(userId) + " AND ProjId=" + session["ProjId"] + " AND FormName='" + Convert.ToString((object)session["FormName"]).Replace("'", "''") + "'");
			List<DataObjects.Grid> grids = new List<DataObjects.Grid>();
			while (!(bool)Conversions.ToBoolean(result.EOF))
			{
				DataObjects.Grid grid = new DataObjects.Grid();
				object t = grid;
				// FillObjectFromRS takes its target by ref as object, hence the round trip through
				// t.
				Utilities.FillObjectFromRS(ref t, ref result);
				grid = (DataObjects.Grid)t;
				// The numeric column type is translated to its PsColTypes name for DataType.
				grid.DataType = Enum.GetName(typeof(DataObjects.Grid.PsColTypes), grid.ColDataType);
				if (grid.DropDownSQL != null && !string.IsNullOrWhiteSpace(grid.DropDownSQL))
				{
					if (rsGrid == null)
						{
							rsGrid = Interaction.CreateObject("psProducts.psCommonWebJS");
						}
					Scripting.Dictionary dict = (Scripting.Dictionary)rsGrid.GetComboBoxValuesAsDictionary(session, grid.ColName, grid.FormName);
					// Enumerating the Scripting.Dictionary yields its keys; each key and its value
					// are converted to strings, so two keys that convert to the same string would
					// make ToDictionary throw.
					var kvpList = dict.Cast<object>().ToDictionary((i) => Conversions.ToString(i), (i) => { object key = i; return Conversions.ToString(dict[key]); });
					// ListOfValues is left untouched when the dictionary is empty.
					if (kvpList.Any())
					{
						grid.ListOfValues = kvpList.Select(kvp => new KeyValueItem(kvp.Key, kvp.Value)).ToList();
					}
				}
				grids.Add(grid);
				result.MoveNext();
			}

			return grids;
		}

		/// <summary>
		/// Overloads default projId and userId to 0.
		/// </summary>
		public List<DataObjects.Grid> GetAll(DataObjects.AuthenticationData authData, string formName, int projId)
		{
			return GetAll(authData, formName, projId, 0);
		}

		public List<DataObjects.Grid> GetAll(DataObjects.AuthenticationData authData, string formName)
		{
			return GetAll(authData, formName, 0, 0);
		}
	}

}
