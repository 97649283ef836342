/*
 * Declares a RadioButton subclass with no added members; it keeps the base behaviour.
 */
namespace ControlLibrary;

using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;

public class SkinRadioButton : RadioButton
{
}
