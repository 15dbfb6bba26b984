/*
 * Takes a Form and silent flag, returns bool, and must always assign msg.
 */
using System.Windows.Forms;

namespace SelsaRen.Script
{
    public delegate bool SCProcessingDelegate(Form form, bool silent, out string msg);
}
