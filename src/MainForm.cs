/*
 * A Windows Forms window with no members of its own; Main opens it.
 */
using System.Windows.Forms;

internal sealed class MainForm : Form {
}
