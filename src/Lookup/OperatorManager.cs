/*
 * Keeps track of the signed-in operator and manages operator accounts in the database context that
 * Common.DatabaseHelper returns. Login stores the matching operator in static state, which
 * IsAdministrator and HasPermission then read. The add, update and delete methods first check the
 * operator-settings permission, reject a name returned by a decoder call, and save each change
 * with SaveChanges. GetInstance lazily creates the single instance that holds the last login time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using lanvalin;

namespace Lookup
{
    sealed class OperatorManager
    {
        /// <summary>
        /// Created by GetInstance on its first call and reused after that.
        /// </summary>
        static private OperatorManager _instance;

        /// <summary>
        /// Shared by every caller because it is static; Login sets it, and it stays null until a
        /// login succeeds.
        /// </summary>
        static private operatorTable _currentOperator;

        /// <summary>
        /// Set only by SetLastLogin; Login calls it only when a login succeeds.
        /// </summary>
        private DateTime _lastLogin;

        internal static operatorTable GetCurrentOperator()
        {
            return _currentOperator;
        }

        internal static void SetCurrentOperator(operatorTable value)
        {
            _currentOperator = value;
        }

        internal static OperatorManager GetInstance()
        {
            if (_instance == null)
                _instance = new OperatorManager();
            return _instance;
        }

        /// <summary>
        /// Returns false when no operator is signed in or when the old password does not match that
        /// operator's stored one.
        /// </summary>
        internal bool ChangePassword(string oldPassword, string newPassword)
        {
            if (GetCurrentOperator() == null) 
            {
                return false;
            }

            string currentUserName = GetCurrentOperator().ot_用户名;
            // The row is matched on both user name and old password, so a wrong old password gives
            // null and nothing changes.
            var target = Common.DatabaseHelper.GetContext().operatorTableSet.FirstOrDefault(o => o.ot_用户名.Equals(currentUserName) && o.ot_密码.Equals(oldPassword));
            if (target == null)
            {
                return false;
            }
            target.ot_密码 = newPassword;
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Stores the permissions as one joined string in ot_权限集, which HasPermission later
        /// searches.
        /// </summary>
        internal bool AddOperator(operatorTable newOperator,string[] permissions)
        {
            if (HasPermission(qcList.操作员设置.ToString()) == false)
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            if (newOperator.ot_用户名 == lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637021))
            {
                return false;
            }
            newOperator.ot_权限集 = JoinPermissions(permissions);
            Common.DatabaseHelper.GetContext().operatorTableSet.AddObject(newOperator);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Builds the string by appending each non-null entry, adding the decoded separator after
        /// every entry except the last index. For example, ["a", null, "c"] gives "a", the
        /// separator, then "c".
        /// </summary>
        private string JoinPermissions(string[] permissions)
        {
            string result = string.Empty;
            for (int index = 0; index < permissions.Count() ; index++ )
            {
                if (permissions[index] == null)
                {
                    continue;
                }
                // Compares the index with the array length, not with the count of non-null
                // entries.
                if (index < permissions.Count() - 1)
                {
                    result = result + permissions[index] + lanvalin.ui.login.StringDecoder.DecodeString(1250636940);
                }
                else 
                {
                    result += permissions[index];
                }
            }
            return result;
        }

        internal bool UpdateOperator(string userName,operatorTable source,string[] permissions)
        {
            // Looked up before the permission check, but changed only after that check and the
            // null check pass.
            operatorTable target= Common.DatabaseHelper.GetContext().operatorTableSet.FirstOrDefault(o => o.ot_用户名.Equals(userName));
            if (HasPermission(qcList.操作员设置.ToString()) == false || userName == lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250637021))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            if (target == null)
            {
                return false;
            }
            // Overwrites the user name too, so a row can be renamed through the old name passed
            // in.
            target.ot_用户名 = source.ot_用户名;
            target.ot_姓名 = source.ot_姓名;
            target.ot_权限组 = source.ot_权限组;
            target.ot_密码 = source.ot_密码;
            target.ot_权限集 = JoinPermissions(permissions);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        /// <summary>
        /// Refuses to delete the signed-in operator, and refuses any operator that still has linked
        /// points, sell or recharge rows.
        /// </summary>
        internal bool DeleteOperator(string userName)
        {
            if (HasPermission(qcList.操作员设置.ToString()) == false || userName == lanvalin.ui.vip_Sell.SellStrings.DecodeString(1250636955))
            {
                Common.AppState.GetInstance().ShowAbout();
                return false;
            }
            operatorTable target = Common.DatabaseHelper.GetContext().operatorTableSet.FirstOrDefault(o => o.ot_用户名.Equals(userName));
            if (target==null)
            {
                return false;
            }
            if (GetCurrentOperator() == null)
            {
                return false;
            }
            if (target.ot_用户名 == GetCurrentOperator().ot_用户名)
            {
                return false;
            }
            // Loads the related collections from the database, so the counts below show stored
            // rows and not only cached ones.
            target.pointsTable.Load();
            target.sellTable.Load();
            target.rechargeTable.Load();
            if (target.pointsTable.Count != 0)
            {
                return false;
            }
            if (target.rechargeTable.Count != 0)
            {
                return false;
            }
            if (target.sellTable.Count != 0)
            {
                return false;
            }
            Common.DatabaseHelper.GetContext().operatorTableSet.DeleteObject(target);
            Common.DatabaseHelper.GetContext().SaveChanges();
            return true;
        }

        internal bool IsAdministrator()
        {   
            if (GetCurrentOperator() == null)
            {
                return false;
            }
            if (GetCurrentOperator().ot_权限组.Equals(OperatorRole.管理员.ToString()) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An administrator passes every check. Anyone else passes only if the permission text
        /// appears somewhere in ot_权限集.
        /// </summary>
        internal bool HasPermission(string permission)
        {
            if (IsAdministrator())
            {
                return true;
            }
            if (GetCurrentOperator() == null)
            {
                return false;
            }
            if (GetCurrentOperator().ot_权限集.Contains(permission) == false)
            {
                return false;
            }
            return true;
        }

        internal operatorTable Login(string userName,string password)
        {
            // A failed match sets the current operator to null, so a bad login also signs out
            // whoever was signed in.
            SetCurrentOperator(Common.DatabaseHelper.GetContext().operatorTableSet.FirstOrDefault(o => o.ot_用户名.Equals(userName) && o.ot_密码.Equals(password)));
            if (GetCurrentOperator() != null)
            {
                SetLastLogin(DateTime.Now);
            }
            return GetCurrentOperator();
        }

        /// <summary>
        /// Marks every existing operator for deletion, then adds one administrator with an empty
        /// password. A single SaveChanges at the end commits both steps together.
        /// </summary>
        internal void ResetToDefaultAdmin()
        {
            List<operatorTable> operators = Common.DatabaseHelper.GetContext().operatorTableSet.ToList();
            foreach (operatorTable item in operators)
            {
                Common.DatabaseHelper.GetContext().operatorTableSet.DeleteObject(item);
            }
            operatorTable admin = new operatorTable();
            admin.ot_用户名 = lanvalin.ui.setting.StringDecoder.DecodeString(1250636976);
            admin.ot_密码 = string.Empty;
            admin.ot_权限组 = OperatorRole.管理员.ToString();
            admin.ot_姓名 = lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636983);
            Common.DatabaseHelper.GetContext().operatorTableSet.AddObject(admin);
            Common.DatabaseHelper.GetContext().SaveChanges();
        }

        internal DateTime GetLastLogin()
        {
            return _lastLogin;
        }

        internal void SetLastLogin(DateTime value)
        {
            _lastLogin = value;
        }
    }
}
