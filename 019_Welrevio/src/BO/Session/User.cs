/*
 * Holds a user's id, name, password and encrypted password. Empty is a shared instance built with
 * ID -1 and all strings empty, so it differs from a new User, whose ID is 0 and whose strings are
 * null.
 */
namespace Welrevio.BO.Session
{
    public class User
    {
        #region public methods
        public User()
        {
        }
        #endregion

        #region Empty
        public static User Empty
        {
            get;
            private set;
        }

        static User()
        {
            Empty = new User();
            Empty.ID = -1;
            Empty.Username = string.Empty;
            Empty.Password = string.Empty;
            Empty.EncryptedPassword = string.Empty;
        }
        #endregion

        #region public attributes

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string EncryptedPassword
        {
            get;
            set;
        }

        public int ID
        {
            get;
            set;
        }
        #endregion
    }
}
