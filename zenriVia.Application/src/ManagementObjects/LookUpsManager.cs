/*
 * Loads and saves lookup lists through the lormeTro.LookUps COM object. Both methods first get a
 * user session from PersonManager.GetSession and pass it to every component call. Load walks a
 * recordset of the distinct lookups for an entity and asks the component for each lookup's values
 * as newline-separated text. It splits that text into LookUp objects. Update joins the values with
 * the same newline separator and hands them back, so the two methods round-trip the same format.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.ManagementObjects
{
    public class LookUpsManager
    {
        public static LookUp[] Load(
            AuthenticationData AuthenticationData,
            string Entity
        )
        {
            dynamic UserSession;
            List<LookUp> lookUpsList = new List<LookUp>();
            UserSession = PersonManager.GetSession(AuthenticationData);
            dynamic LookUps;
            LookUps = Interaction.CreateObject("lormeTro.LookUps");
            dynamic lookUpsListRS;
            // A "List-" prefix is stripped only for the third argument. For example, "List-Bugs"
            // passes "List-Bugs" and "Bugs", while "Bugs" passes "Bugs" twice.
            lookUpsListRS = LookUps.LoadDistinctByEntity(UserSession, Entity, (Entity.StartsWith("List-") ? Entity.Substring("List-".Length) : Entity));
            // The loop ends only at EOF, so the MoveNext at the bottom is required or the loop
            // never ends.
            while (!Convert.ToBoolean(lookUpsListRS.EOF))
            {
                string typeStr;
                typeStr = Convert.ToString(lookUpsListRS["Code"].Value);
                string descriptionStr;
                descriptionStr = Convert.ToString(lookUpsListRS["Description"].Value);
                dynamic listRS;
                listRS = LookUps.BuildLookupSQL(UserSession, typeStr);
                string valuesStr;
                // A null result becomes an empty string. Split then yields one empty entry, which
                // RemoveAll removes, leaving an empty Values list.
                valuesStr = LookUps.DisplayListOfValues(UserSession, Convert.ToString(listRS)) ?? "";
                LookUp lookUp = new LookUp();
                lookUp.Type = typeStr;
                lookUp.Description = descriptionStr;
                // Only "\n" separates values, so "A\n\nB\n" gives "A", "", "B", "" and then "A",
                // "B" after the empty entries are removed. A "\r" stays in the values.
                lookUp.Values = new List<string>(valuesStr.Split("\n".ToCharArray()));
                lookUp.Values.RemoveAll(EmptyString);
                lookUpsList.Add(lookUp);
                lookUpsListRS.MoveNext();
            }
            return lookUpsList.ToArray();
        }

        public static void Update(
            AuthenticationData AuthenticationData,
            string Entity,
            LookUp LookUp
        )
        {
            dynamic UserSession;
            UserSession = PersonManager.GetSession(AuthenticationData);
            dynamic LookUps;
            LookUps = Interaction.CreateObject("lormeTro.LookUps");
            dynamic listRS;
            // Values are joined with "\n", the separator Load splits on. A null Values list throws
            // here before any component call.
            listRS = LookUps.ConvertListToCollection(UserSession, string.Join("\n", LookUp.Values.ToArray()));
            LookUps.ConvertListToDropDownSQL(
                UserSession,
                listRS,
                LookUp.Type,
                AuthenticationData.AppCode,
                LookUp.Description,
                AuthenticationData.ProjId,
                false
            );
        }

        /// <summary>
        /// This is the predicate RemoveAll uses to drop the empty strings Split produces between
        /// adjacent or trailing newlines.
        /// </summary>
        static bool EmptyString(string s)
        {
            return s.Equals("");
        }
    }
}
