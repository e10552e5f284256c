using System;
using System.Windows.Forms;

namespace JALSAVAN.TT_Display.Errors
{
    /// <summary>
    /// Zeigt einen Fehler mit der Stelle, an der er aufgetreten ist.
    /// </summary>
    public static class clErrMsg
    {
        public static DialogResult errMessageBox(Exception ex, string stelle)
        {
            return MessageBox.Show(ex.Message + "\r\n\r\n" + stelle, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
