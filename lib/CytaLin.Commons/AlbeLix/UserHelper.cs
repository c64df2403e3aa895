using NorlaDex.Commons;
using System;

namespace AlbeLix.Helpers
{
    /// <summary>
    /// Names the interactive (logged-in) user and the user this process runs as. They differ when
    /// the process runs as a service or elevated under another account.
    /// </summary>
    public static class UserHelper
    {
        /// <summary>
        /// The user of the active console session. withoutDomain gives "user", otherwise
        /// "DOMAIN\user". Falls back to the process user where there is no session to ask.
        /// </summary>
        public static string GetLoggedInUserName(bool withoutDomain)
        {
            try
            {
                var sessionId = NativeMethods.WTSGetActiveConsoleSessionId();
                var user = NativeMethods.QuerySessionString(sessionId, NativeMethods.WtsInfoClass.WTSUserName);
                if (!string.IsNullOrWhiteSpace(user))
                {
                    var domain = NativeMethods.QuerySessionString(sessionId, NativeMethods.WtsInfoClass.WTSDomainName);
                    return withoutDomain || string.IsNullOrWhiteSpace(domain) ? user : domain + @"\" + user;
                }
            }
            catch (Exception)
            {
                // No terminal services on this system: the process user is the logged-in user.
            }

            return GetUserName(withoutDomain);
        }

        /// <summary>
        /// The user this process runs as; withoutDomain gives "user", otherwise "DOMAIN\user".
        /// </summary>
        public static string GetUserName(bool withoutDomain)
        {
            return withoutDomain ? Environment.UserName : Environment.UserDomainName + @"\" + Environment.UserName;
        }
    }
}
