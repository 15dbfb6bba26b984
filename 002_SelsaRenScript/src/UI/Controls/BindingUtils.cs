using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace SelsaRen.Script.UI.Controls
{
    /// <summary>
    /// Data bindings named by lambdas, and the super tool tips of the info tips.
    /// </summary>
    internal static class BindingUtils
    {
        /// <summary>
        /// Binds a property of <paramref name="control"/> to a property of <paramref name="source"/>
        /// (e.g. <c>c =&gt; c.Text</c> to <c>s =&gt; s.Name</c>); the source is updated as the
        /// control's value changes.
        /// </summary>
        public static Binding AddBinding<TControl, TSource>(TControl control, Expression<Func<TControl, object>> controlMember,
            TSource source, Expression<Func<TSource, object>> sourceMember)
            where TControl : Control
        {
            return control.DataBindings.Add(MemberName(controlMember), source, MemberName(sourceMember), false,
                DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>A tip with a bold title and the description under it.</summary>
        public static SuperToolTip CreateSuperTipWithCaption(string title, string description)
        {
            SuperToolTip tip = new SuperToolTip();
            tip.Items.Add(new ToolTipTitleItem { Text = title });
            tip.Items.Add(new ToolTipItem { Text = description, LeftIndent = 6 });
            return tip;
        }

        /// <summary>A tip with the description only.</summary>
        public static SuperToolTip CreateSuperTooltip(string description)
        {
            SuperToolTip tip = new SuperToolTip();
            tip.Items.Add(new ToolTipItem { Text = description });
            return tip;
        }

        private static string MemberName(LambdaExpression expression)
        {
            Expression body = expression.Body;
            UnaryExpression convert = body as UnaryExpression;
            if (convert != null)
            {
                body = convert.Operand;
            }
            return ((MemberExpression)body).Member.Name;
        }
    }
}
