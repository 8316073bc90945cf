/*
 * Creates and looks up users by making dynamic calls on a late-bound lormeTro.Persons COM object.
 * Add and GetByProject obtain a session through PersonManager.GetSession, while the email and id
 * lookups pass only the application code from AuthenticationData. GetByProject copies recordset
 * rows into DataObjects.User instances via Utilities.FillObjectFromRS, and UpdateFields delegates
 * to Utilities.UpdateEntityFields. Each method creates its own COM object, so no state is shared
 * between calls.
 */
using System;
using System.Collections.Generic;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;
using Microsoft.VisualBasic;

namespace zenriVia.Application.ManagementObjects
{

    /// <summary>
    /// Provides methods to manage a person/user.
    /// </summary>
    public class UserManager
    {

        /// <summary>
        /// Creates a new user in the system.
        /// </summary>
        /// <param name="AuthenticationData">Authentication data for the operation</param>
        /// <param name="User">Information about the user to be created.</param>
        /// <remarks>lormeTro.Persons.ImportPerson method from lormeTro is called to create a new user.</remarks>
        public static int Add(DataObjects.AuthenticationData AuthenticationData, DataObjects.User User)
        {
            int returnNewId;

            //Variable declarations
            string strError = "";
            dynamic session = PersonManager.GetSession(AuthenticationData);

            // Insert
            dynamic Persons = Interaction.CreateObject("lormeTro.Persons");
            var _with1 = User;
            // ImportPerson reports failure through the OutError text, which starts empty and is
            // filled by reference; the returned id is only handed back once that text has been
            // checked.
            int newUserId = Persons.ImportPerson(Session: session, FirstName: _with1.FirstName, LastName: _with1.LastName, Email: _with1.Email, SecurityGroup: _with1.SecurityGroup, OutError: ref strError, Password: _with1.Password, TimeZone: _with1.TimeZone);

            // Any error text other than the empty string becomes a UserException carrying that
            // text, so a failed import never returns an id.
            if (string.Compare(strError, string.Empty) != 0)
            {
                throw new UserException(strError);
            }

            returnNewId = newUserId;
            return returnNewId;
        }


        /// <summary>
        /// Gets the user id based on its email from a specified project.
        /// </summary>
        /// <param name="AuthenticationData">Authentication data for the operation.</param>
        /// <param name="Email">User's email to search for its id.</param>
        /// <returns>Integer with the user id.</returns>
        /// <remarks>lormeTro.Persons.GetUserIdFromEmail method from lormeTro is called.</remarks>
        public static int GetIdByEmail(DataObjects.AuthenticationData AuthenticationData, string Email)
        {
            int returnId;

            //Variable declarations
            dynamic Persons = Interaction.CreateObject("lormeTro.Persons");
            // Only the email and AppCode are passed, with no session or project id, so which users
            // are searched is decided inside GetUserIdFromEmail; the COM result is converted to
            // int.
            returnId = Persons.GetUserIdFromEmail(Email: Email, AppCode: AuthenticationData.AppCode);
            return returnId;
        }


        /// <summary>
        /// Gets the email of a user based on his id. Only users from a specified project are retrieved.
        /// </summary>
        /// <param name="AuthenticationData">Authentication data for the operation.</param>
        /// <param name="UserId">User id to search for its email.</param>
        /// <returns>String with the user email.</returns>
        /// <remarks>lormeTro.Persons.GetEmailFromUserId method from lormeTro is called.</remarks>
        public static string GetEmailById(DataObjects.AuthenticationData AuthenticationData, int UserId)
        {
            string returnEmail;

            //Variable declarations
            dynamic Persons = Interaction.CreateObject("lormeTro.Persons");
            // The reverse lookup, again keyed only by AppCode; the COM result is converted to
            // string.
            returnEmail = Persons.GetEmailFromUserId(UserId: UserId, AppCode: AuthenticationData.AppCode);
            return returnEmail;
        }


        /// <summary>
        /// Gets the users from the project specified in the authentication object.
        /// </summary>
        /// <param name="authData">Authentication data for the operation.</param>
        /// <returns>List of users from the specified project.</returns>
        public static List<DataObjects.User> GetByProject(DataObjects.AuthenticationData authData)
        {
            //Variable Declarations
            dynamic mySession;
            dynamic Persons = Interaction.CreateObject("lormeTro.Persons");

            // The session is the only input to LoadByProject, so the project to read comes from
            // it.
            mySession = PersonManager.GetSession(authData);
            //Get the users from project
            dynamic rs = Persons.LoadByProject(mySession);

            List<DataObjects.User> users = new List<DataObjects.User>();
            // An empty recordset skips the loop and yields an empty list; no exception is thrown.
            if ((int)rs.RecordCount != 0)
            {
                while (!rs.EOF)
                {
                    DataObjects.User user = new DataObjects.User();
                    object _user = user;
                    Utilities.FillObjectFromRS(ref _user, ref rs);
                    user = (DataObjects.User)_user;

                    // Only UserId, Email, FirstName and LastName are copied into a fresh User, so
                    // anything else FillObjectFromRS may have set on the filled object is not
                    // returned to the caller.
                    users.Add(new DataObjects.User()
                    {
                        UserId = user.UserId,
                        Email = user.Email,
                        FirstName = user.FirstName,
                        LastName = user.LastName

                    });

                    rs.MoveNext();
                }
            }

            //Return
            return users;
        }


        /// <summary>
        /// Atualiza os campos de um usuário.
        /// O campo User.UserId tem que estar populado.
        /// </summary>
        /// <param name="AppCode">Código da aplicação que está fazendo a chamada.</param>
        /// <param name="User">Usuário contendo os dados do usuário e um identificador único (User.UserId) que serve para localizar o usuário a ser atualizado.</param>
        /// <param name="FieldsNames">Lista com os nomes dos campos a serem atualizados.</param>
        public static void UpdateFields(string AppCode, DataObjects.UserForUpdate User, List<string> FieldsNames)
        {
            // Targets the Persons table with UserId as key column; UserId must be set for the row
            // to be found, and only the fields named in FieldsNames are passed on.
            Utilities.UpdateEntityFields(AppCode, User, FieldsNames, "Persons", "UserId", User.UserId);
        }


    }
}
