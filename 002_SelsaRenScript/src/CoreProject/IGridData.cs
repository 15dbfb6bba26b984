/*
 * Contract for grid rows: settable Checked and Matched flags plus a read-only Identifier.
 */
using System;

namespace SelsaRen.Script.CoreProject
{
    interface IGridData
    {
        bool Checked { get; set; }
        bool Matched { get; set; }
        String Identifier { get; }
    }
}
