/*
 * Reads, creates and removes traceability links by making dynamic calls on a late-bound
 * lormeTro.TraceabilityLinks COM object. Each method first turns AuthenticationData into a session
 * via PersonManager.GetSession and passes it to the COM call; the load methods also stamp an
 * EntityCode on that session and filter on its ProjId. Result recordsets are walked with
 * EOF/MoveNext, and each row is copied into a new DataObjects.TraceabilityLink by
 * Utilities.FillObjectFromRS.
 */
using System;
using System.Collections.Generic;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;
using Microsoft.VisualBasic;

namespace zenriVia.Application.ManagementObjects
{
    public class TraceabilityLinkManager
    {
        public static DataObjects.TraceabilityLink[] Load(DataObjects.AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = EntityCode;

            DataObjects.TraceabilityLink TraceabilityLink = new DataObjects.TraceabilityLink();
            dynamic RS;
            string strwhere;
            List<DataObjects.TraceabilityLink> LStnewTraceabilityLinks = new List<DataObjects.TraceabilityLink>();

            // & evaluates both tests, and Strings.Len returns 0 for null, so an FKId of 0 or a
            // null or empty EntityCode skips the query and returns an empty array, whereas a query
            // that runs and matches nothing throws LoadException.
            if (FKId != 0 & Strings.Len(EntityCode) > 0)
            {
                dynamic TraceabilityLinks = Interaction.CreateObject("lormeTro.TraceabilityLinks");
                // Doubling single quotes keeps EntityCode inside its SQL literal (A'B becomes
                // A''B); ProjId comes from the session, which limits matches to the caller's
                // project.
                strwhere = string.Format(@"EntityCode='{0}' AND FKId={1} AND ProjId={2}", EntityCode.Replace(@"'", @"''"), FKId, session["ProjId"]);
                RS = TraceabilityLinks.LoadLinkedItems(Where: strwhere, Session: session);
                if ((int)RS.RecordCount != 0)
                {
                    while (!RS.EOF)
                    {
                        TraceabilityLink = new DataObjects.TraceabilityLink();
                        object _TraceabilityLink = TraceabilityLink;
                        // FillObjectFromRS takes its target by ref as object, so the link goes
                        // through an object variable and is cast back afterwards.
                        Utilities.FillObjectFromRS(ref _TraceabilityLink, ref RS);
                        TraceabilityLink = (DataObjects.TraceabilityLink)_TraceabilityLink;
                        LStnewTraceabilityLinks.Add(TraceabilityLink);
                        RS.MoveNext();
                    }
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "traceability link"));
                }
            }

            return LStnewTraceabilityLinks.ToArray();
        }

        public static DataObjects.TraceabilityLink[] LoadByCriteria(DataObjects.AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
        {
            DataObjects.TraceabilityLink[] returnTraceabilityLinks;

            dynamic session = PersonManager.GetSession(AuthenticationData);
            session["EntityCode"] = My.Resources.EntityNames.Bugs;
            dynamic RS;

            string strwhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new DataObjects.TraceabilityLink());


            dynamic TraceabilityLinks = Interaction.CreateObject("lormeTro.TraceabilityLinks");
            // The parentheses keep the parsed condition together so an OR inside it cannot get
            // round the project filter: 'x=1 OR y=2' becomes (x=1 OR y=2) AND ProjId=7, not x=1 OR
            // (y=2 AND ProjId=7).
            string strWhereCriteria = string.Format(@"({0}) AND ProjId={1}", strwhere, session["ProjId"]);
            List<DataObjects.TraceabilityLink> LStnewTraceabilityLinks = new List<DataObjects.TraceabilityLink>();

            RS = TraceabilityLinks.LoadLinkedItems(Where: strWhereCriteria, OrderBy: Sorting, Session: session);
            if ((int)RS.RecordCount != 0)
            {
                RS.PageSize = PageSize;
                // Unlike Load, no matches or a PageNumber above the count from
                // Utilities.GetPageCount just leave the returned array empty, with no exception.
                if ((PageNumber <= Utilities.GetPageCount(RS)))
                {
                    RS.AbsolutePage = PageNumber;

                    // Reads at most PageSize rows from the chosen page; with 45 rows and PageSize
                    // 20, page 3 starts at row 41 and EOF ends the loop after 5 rows.
                    int indexLoop = 1;
                    while (RS.EOF == false && indexLoop <= PageSize)
                    {
                        DataObjects.TraceabilityLink TraceabilityLink = new DataObjects.TraceabilityLink();
                        object _TraceabilityLink = TraceabilityLink;
                        Utilities.FillObjectFromRS(ref _TraceabilityLink, ref RS);
                        TraceabilityLink = (DataObjects.TraceabilityLink)_TraceabilityLink;
                        LStnewTraceabilityLinks.Add(TraceabilityLink);

                        indexLoop = checked(indexLoop + 1);
                        RS.MoveNext();
                    }
                }
            }

            returnTraceabilityLinks = LStnewTraceabilityLinks.ToArray();

            return returnTraceabilityLinks;
        }


        public static int Add(DataObjects.AuthenticationData AuthenticationData, DataObjects.TraceabilityLink TraceabilityLink)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);

            //Insert to Db
            dynamic TraceabilityLinks = Interaction.CreateObject("lormeTro.TraceabilityLinks");
            // EntityCode/FKId become the first end of the link and LinkedEntityCode/LinkedFKId the
            // second; nothing is checked here, and the COM result is converted to the int return
            // value.
            return TraceabilityLinks.Add(Session: session, EntityCode1: TraceabilityLink.EntityCode, FKId1: TraceabilityLink.FKId, EntityCode2: TraceabilityLink.LinkedEntityCode, FKId2: TraceabilityLink.LinkedFKId, LinkType: TraceabilityLink.LinkType);
        }


        public static void Delete(DataObjects.AuthenticationData AuthenticationData, DataObjects.TraceabilityLink TraceabilityLink)
        {
            dynamic session = PersonManager.GetSession(AuthenticationData);

            // Removes the link only when both ends have a non-zero id and a non-empty entity code;
            // otherwise the method returns without doing anything and without an error.
            if (TraceabilityLink.FKId != 0 & TraceabilityLink.LinkedFKId != 0 & Strings.Len(TraceabilityLink.EntityCode) > 0 & Strings.Len(TraceabilityLink.LinkedEntityCode) > 0)
            {
                dynamic TraceabilityLinks = Interaction.CreateObject("lormeTro.TraceabilityLinks");
                TraceabilityLinks.RemoveByIdsEntityCodes(Session: session, EntityCode: TraceabilityLink.EntityCode, FKId: TraceabilityLink.FKId, LinkedEntityCode: TraceabilityLink.LinkedEntityCode, LinkedFKId: TraceabilityLink.LinkedFKId);
            }
        }


        /// <summary>
        /// Atualiza os campos de um vínculo.
        /// O campo TraceabilityLink.LinkId tem que estar populado.
        /// </summary>
        /// <param name="AppCode">Código da aplicação que está fazendo a chamada.</param>
        /// <param name="TraceabilityLink">Vínculo contendo os dados do vínculo e um identificador único (TraceabilityLink.LinkId) que serve para localizar o vínculo a ser atualizado.</param>
        /// <param name="FieldsNames">Lista com os nomes dos campos a serem atualizados.</param>
        public static void UpdateFields(string AppCode, DataObjects.TraceabilityLinkForUpdate TraceabilityLink, List<string> FieldsNames)
        {
            // The table name TraceabilityLinks and LinkId as key column are passed to
            // Utilities.UpdateEntityFields, so LinkId must be set for the row to be found.
            Utilities.UpdateEntityFields(AppCode, TraceabilityLink, FieldsNames, "TraceabilityLinks", "LinkId", TraceabilityLink.LinkId);
        }
    }
}
