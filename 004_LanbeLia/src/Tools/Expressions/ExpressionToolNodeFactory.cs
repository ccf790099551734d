/*
 * Builds WinForms tree nodes for expression tools by reflection. Each public method returns a
 * titled group node. Its children come from invoking the matching static methods of one tool
 * class, and each child shows the tool's NodeText and keeps the tool instance in Tag for later
 * use.
 */
using MelveTor.Tools.Expressions.ExpressionTools;
using MelveTor.Tools.Expressions.ExpressionTools.Math;
using System.Windows.Forms;

namespace LanbeLia.Tools.Expressions
{
    /// <summary>
    ///     Generates Tree Nodes for Expression Tools
    /// </summary>
    public static class ExpressionToolNodeFactory
    {
        /// <summary>
        ///     Creates the math node.
        /// </summary>
        public static TreeNode GetMathNodes()
        {
            return GetNodes<MathExpressionTools>("Mathematical Expressions");
        }

        /// <summary>
        ///     Creates the operator node.
        /// </summary>
        public static TreeNode GetOperatorNodes()
        {
            return GetNodes<OperatorExpressionTools>("Operators");
        }

        /// <summary>
        ///     Gets the nodes.
        /// </summary>
        /// <param name="mainNodeText">The main node text.</param>
        private static TreeNode GetNodes<T>(string mainNodeText)
        {
            var main_node = new TreeNode();
            main_node.Text = mainNodeText;
            var type = typeof(T);

            var methods = type.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

            foreach (var method in methods)
            {
                // Accepts methods whose return type is IExpressionTool or any type implementing
                // it; any other static method is ignored.
                if (method.ReturnType == typeof(IExpressionTool) ||
                    typeof(IExpressionTool).IsAssignableFrom(method.ReturnType))
                {
                    // Invoked with no target and no arguments, so every matching method must be
                    // static and parameterless, or Invoke throws.
                    var expr_tool = (IExpressionTool)method.Invoke(null, null);
                    var node = new TreeNode();
                    node.Text = expr_tool.NodeText;
                    node.Tag = expr_tool;
                    main_node.Nodes.Add(node);
                }
            }

            return main_node;
        }
    }
}
