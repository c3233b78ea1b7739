// The sign-out window (only its translations are applied by ResourceLocalizer; nothing opens it).
using System.Windows.Forms;

internal sealed class SignOutView : Form
{
}
