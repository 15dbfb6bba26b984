// Stand-in for the Janus WinForms controls: only the names and members the program uses.
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// A condition on a column's value, with the further conditions joined to it (held as data; the stand-in
    /// has no search that reads them).
    /// </summary>
    public class GridEXFilterCondition
    {
        #region Fields

        private readonly GridEXColumn m_Column;
        private readonly ConditionOperator m_Operator;
        private readonly object m_Value;
        private readonly List<KeyValuePair<LogicalOperator, GridEXFilterCondition>> m_Conditions =
            new List<KeyValuePair<LogicalOperator, GridEXFilterCondition>>();

        #endregion

        public GridEXFilterCondition(GridEXColumn column, ConditionOperator conditionOperator, object value1)
        {
            m_Column = column;
            m_Operator = conditionOperator;
            m_Value = value1;
        }

        /// <summary>
        /// Joins another condition to this one.
        /// </summary>
        public void AddCondition(LogicalOperator logicalOperator, GridEXFilterCondition condition)
        {
            m_Conditions.Add(new KeyValuePair<LogicalOperator, GridEXFilterCondition>(logicalOperator, condition));
        }
    }
}
