/*
 * Tests users, passwords, roles, the active-connection listing and document locks against the
 * shared database. The constructor calls Session.Open before every test, and NewUser inserts a
 * user with a unique login and name so tests don't clash over existing rows. Tests that act as the
 * seeded user with ID 1 rely on Ustawienia.IdUzytkownika being 1. The lock test switches it to
 * another user and puts it back in a finally block, so later tests still run as user 1.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Jobs: log in, users, password, roles, active users, locks.</summary>
    [Collection("Database")]
    public class UsersTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Session.Open runs before every test
        /// method. The fixture is taken only so the collection's shared database is in place.
        /// </summary>
        public UsersTests(DatabaseFixture database)
        {
            Session.Open();
        }

        private static User NewUser(string password)
        {
            // as frmEditUser.btnOK_Click stores a new user
            string login = Session.Unique("u").Replace(" ", "");
            // Spaces are stripped from the unique value so the login has none.
            var user = new User { Name = Session.Unique("Użytkownik"), Login = login, RoleID = 1, Active = true, LanguageID = 1 };
            // An empty password is stored as null; any other password is stored encoded by
            // KodowanieHasla.Zakoduj, the same way CheckPassword and GetPassword are tested below.
            user.Password = password == "" ? null : KodowanieHasla.Zakoduj(password);
            user.ID = UserDAO.Instance.CreateUser(user);
            return user;
        }

        [Fact]
        public void LoginAcceptsOnlyTheUsersPassword()
        {
            Assert.True(UserDAO.Instance.CheckPassword(1, ""));          // seed admin has none
            Assert.False(UserDAO.Instance.CheckPassword(1, "x"));
            User user = NewUser("Tajne1");
            Assert.True(UserDAO.Instance.CheckPassword(user.ID, "Tajne1"));
            // The check is case-sensitive: "tajne1" fails against "Tajne1". An empty password also
            // fails for a user who has one.
            Assert.False(UserDAO.Instance.CheckPassword(user.ID, "tajne1"));
            Assert.False(UserDAO.Instance.CheckPassword(user.ID, ""));
        }

        [Fact]
        public void NewUserIsStoredAndItsLoginAndNameAreTaken()
        {
            User user = NewUser("");
            User read = UserDAO.Instance.GetUser(user.Login);
            Assert.Equal(user.ID, read.ID);
            Assert.Equal(user.Name, read.Name);
            Assert.True(read.Active);
            Assert.False(UserDAO.Instance.IsLoginUnique(user.Login));
            Assert.False(UserDAO.Instance.IsNameUnique(user.Name));
            // Appending "x" gives a login that no row has, so it counts as unique and GetUser
            // returns null for it.
            Assert.True(UserDAO.Instance.IsLoginUnique(user.Login + "x"));
            Assert.Null(UserDAO.Instance.GetUser(user.Login + "x"));
            Assert.Equal(user.Name, UserDAO.Instance.GetUserName(user.ID));
        }

        [Fact]
        public void ChangedPasswordIsSavedEncoded()
        {
            // as frmChangePassword.btnOK_Click does for the logged-in user
            User user = UserDAO.Instance.GetUser(NewUser("Stare1").ID);
            // SaveUser receives the already encoded value, and GetPassword returns that encoded
            // form unchanged.
            user.Password = KodowanieHasla.Zakoduj("Nowe2");
            UserDAO.Instance.SaveUser(user);
            Assert.True(UserDAO.Instance.CheckPassword(user.ID, "Nowe2"));
            Assert.False(UserDAO.Instance.CheckPassword(user.ID, "Stare1"));
            Assert.Equal(KodowanieHasla.Zakoduj("Nowe2"), UserDAO.Instance.GetPassword(user.ID));
        }

        [Fact]
        public void RoleIsCreatedRenamedGrantedAndDeleted()
        {
            var dao = PermissionsDAO.Instance;
            string name = Session.Unique("Rola");
            int roleID = dao.CreateRole(name);
            Assert.Equal(name, dao.GetRoleName(roleID));
            // The second argument is a role ID to leave out of the check. With -1 no role is left
            // out, so the name counts as taken. Passing the role's own ID ignores its row, so the
            // name counts as free, which is what a rename needs.
            Assert.False(dao.IsRoleNameUnique(name, -1));
            Assert.True(dao.IsRoleNameUnique(name, roleID));
            dao.UpdateRoleName(name + "2", roleID);
            Assert.Equal(name + "2", dao.GetRoleName(roleID));

            int menuID = db.SqlIntQ("SELECT TOP 1 IDMenu FROM Menu WHERE Nazwa = N'Zakończ'");
            Assert.False(dao.IsOperationAllowed(menuID, roleID));      // a new role starts without rights
            Assert.True(dao.IsOperationAllowed(menuID, 1));            // administrator
            dao.UpdatePermission(roleID, new MenuDataObject { ID = menuID }, true);
            Assert.True(dao.IsOperationAllowed(menuID, roleID));

            dao.DeleteRole(roleID);
            // After DeleteRole the renamed name is free again even with no role left out, which
            // shows the row is gone.
            Assert.True(dao.IsRoleNameUnique(name + "2", -1));
            Assert.False(UserDAO.Instance.IsAdminRole(roleID));
            Assert.True(UserDAO.Instance.IsUserInAdminRole(1));
        }

        [Fact]
        public void RoleOfAUserCannotBeDeleted()
        {
            int roleID = PermissionsDAO.Instance.CreateRole(Session.Unique("Rola"));
            User user = NewUser("");
            user.RoleID = roleID;
            UserDAO.Instance.SaveUser(user);
            // Deleting a role that a user still holds throws, and the next line confirms the user
            // keeps the role.
            Assert.ThrowsAny<System.Exception>(() => PermissionsDAO.Instance.DeleteRole(roleID));
            Assert.Equal(roleID, UserDAO.Instance.GetRoleID(user.ID));
        }

        [Fact]
        public void OpenedWarehouseTakesALicenceSeenInActiveUsers()
        {
            // Magazyny.AktualnyMagazyn (set by Session) starts the licence of this connection
            Assert.True(KA.IloscPolaczen() >= 1);
            // At least one row is expected, because the session opened in the constructor counts
            // as a connection.
            var table = db.SqlSelect("AktywnaLicencja.ListaUzytkownikow.sql");
            Assert.True(table.Rows.Count >= 1);
        }

        [Fact]
        public void DocumentLockBlocksOtherUsersUntilReleased()
        {
            // Next(99999) returns 0 to 99998, so the document ID falls between 900000 and 999998
            // and is unlikely to be locked already.
            int docID = 900000 + new System.Random().Next(99999);
            Assert.False(LocksDAO.Instance.IsLocked(docID, RRM.Dostawa));
            LocksDAO.Instance.AcquireLock(RRM.Dostawa, docID);
            Assert.True(LocksDAO.Instance.IsLocked(docID, RRM.Dostawa));
            Assert.Equal(UserDAO.Instance.GetUserName(1), LocksDAO.Instance.GetLockingUserName(docID, LockTypes.WarehouseTransferDocument));

            User other = NewUser("");
            // While the lock is held by user 1, the current user becomes the new user so that
            // AcquireLockSafe runs as someone else.
            Ustawienia.IdUzytkownika = other.ID;
            try
            {
                int userID;
                string machine;
                // AcquireLockSafe returns false instead of taking the lock, and its out parameters
                // report the holder, which is user 1 here.
                Assert.False(LocksDAO.Instance.AcquireLockSafe(RRM.Dostawa, docID, out userID, out machine));
                Assert.Equal(1, userID);
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave later tests running as
                // the other user.
                Ustawienia.IdUzytkownika = 1;
            }
            LocksDAO.Instance.ReleaseLock(RRM.Dostawa, docID);
            Assert.False(LocksDAO.Instance.IsLocked(docID, RRM.Dostawa));
        }
    }
}
