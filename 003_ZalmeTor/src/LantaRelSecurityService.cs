/*
 * Provides user checks over WCF. Verification is forwarded to the LANTAREL Security call, while
 * user lookup reads the UM_Users_T table of a CMUM.MDB database directly through OLE DB. The
 * database folder comes from the LANTAREL Config path lookup for the CMUM module, and that
 * lookup's ResultInfo is what the lookup method returns.
 */
using System.ComponentModel.Composition;
using System.Data;
using Welrevio.BO;
using Welrevio.BO.Interfaces;
using System.ServiceModel;
using Welrevio.BO.Security.Maestro;
using System.Data.OleDb;
using CMDefinitions = Welrevio.BO.CMDefinitions;

namespace ZalmeTor
{
    [Export(typeof(IServiceCM))]
    [ServiceBehavior(Namespace = "http://maker.example/services/")]
    public class LantaRelSecurityService: ILantaRelSecurityService, IServiceCM
    {
        public int Order { get { return 15; } }

        public ResultInfo CMVerifyUser(string username, string encryptedPassword)
        {
            var factoryResult = Welrevio.LANTAREL.Security.VerifyUser(username, encryptedPassword); 
            return factoryResult;
        }

        public ResultInfo CMGetUser(string username, out UserMaestro user)
        {
            string cmFilePath = string.Empty;
            string suffix = string.Empty;
            UserMaestro localUser = new UserMaestro();           
            var factoryResult = Welrevio.LANTAREL.Config.GetFilePathSufix((ushort)CMDefinitions.CmModule.CMUM, ref cmFilePath, ref suffix);
            // The folder from the path lookup is joined straight onto the file name, so it has to
            // end with a path separator for the path to be valid.
            cmFilePath = string.Format("{0}CMUM.MDB", cmFilePath);
            string cmRemoteConnString = string.Format("Provider=Microsoft.JET.OLEDB.4.0;Data Source={0};Persist Security Info=False;Jet OLEDB:Database Password=<db-password>" 
                                                                                                                            ,cmFilePath);
            // OLE DB binds ? placeholders by position, so the "@User" name below is only a label.
            // A null username is turned into an empty string so that the parameter always has a
            // value.
            string query = @"SELECT ID, User
                            FROM UM_Users_T 
                            WHERE User = ?;";
            using (IDbConnection conn = new OleDbConnection(cmRemoteConnString)) 
            {
                using (IDbCommand command = conn.CreateCommand())      
                {
                    command.CommandText = query;
                    IDbDataParameter userParameter = command.CreateParameter();
                    userParameter.ParameterName = "@User";
                    userParameter.Value = username ?? string.Empty;
                    command.Parameters.Add(userParameter);

                    conn.Open();
                    using (IDataReader reader = command.ExecuteReader(CommandBehavior.Default))
                    {
                        // If several rows match, each one overwrites the fields and the last wins;
                        // with no match, the caller gets the UserMaestro exactly as constructed.
                        while (reader.Read())
                        {
                            localUser.ID = reader.GetInt32(0);
                            localUser.Name = reader.GetString(1);
                        }
                    }
                }
            }

            // The returned ResultInfo reflects only the path lookup, not whether a user row was
            // found.
            user = localUser;
            return factoryResult;
        }
    }
}
