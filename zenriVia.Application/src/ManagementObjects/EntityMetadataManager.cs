/*
 * Checks a form name against a fixed set of twelve names and, on a match, returns the list of Grid
 * objects from a new EntityMetadataService for that form.
 */
using System;
using System.Collections.Generic;

using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.Services;
using zenriVia.Application.Services.Implementations;


namespace zenriVia.Application.ManagementObjects
{
    public class EntityMetadataManager
    {
        public EntityMetadataManager()
        {
        }

        public static List<Grid> GetAll(AuthenticationData authData, string formName)
        {
            // Matching ignores case, but the service receives formName as passed: "TestSets"
            // matches as "testsets" and is handed on as "TestSets". A null formName throws
            // NullReferenceException here.
            switch (formName.ToLower())
            {
                case "testcases":
                case "releases":
                case "testruns":
                case "teststeps":
                case "testconfigurations":
                case "testsetitems":
                case "testrunitems":
                case "tests":
                case "testsets":
                case "testrunresults":
                case "bugs":
                case "functionalspecs":
                    {
                        var service = new EntityMetadataService();
                        return service.GetAll(authData, formName);
                    }
                // Any other name throws LoadException with a message from the resources.
                default:
                {
                    throw new LoadException(My.Resources.MessageStrings.InvalidFormName);
                }
            }
        }       
    }
}
