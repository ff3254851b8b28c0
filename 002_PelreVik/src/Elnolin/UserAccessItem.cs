/*
 * Holds one ZEUS_USER_ACCESS value and exposes it with a display text that ZBUSBase looks up from
 * the code on every read of Text.
 */
using System.Windows.Forms;
using CynoVio;
using Fenralin.Logging;
using ZBUS;

namespace Elnolin
{
    internal sealed class UserAccessItem
    {
        private ZEUS_USER_ACCESS _access;
        public ZEUS_USER_ACCESS Access { get { return _access; } }
        public string Text { get { return ZBUSBase.GetZeusUserStringByCode(_access); } }
        public UserAccessItem(ZEUS_USER_ACCESS access)
        {
            _access = access;
        }
    }
}
