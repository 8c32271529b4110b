using System;
using System.Collections.Generic;

namespace DBManagerLib {
    /*
     * A simple class that has a boolean expression of its
     * children expressions 
     */
    public class BooleanExpression : Expression {
        /*
         * List for each of the enums of the boolean 
         * expressions.
         */
        public enum BoolType {
            AND, /*and*/
            OR, /*or*/
        }
        private readonly BoolType bType; /*How children will be boolean expressioned with*/
        private readonly List<Expression> expressions; /*list of children expressions*/
        /*
         * Default constructor's like calling an
         * and boolean expression
         */
        public BooleanExpression()
            : this(BoolType.AND) {
        }
        /*
         * Constructs the boolean expression with the
         * specified boolean expression
         * @param t - BoolType value of what
         *    boolean expression(and, or)
         */
        public BooleanExpression(BoolType t) {
            bType = t;
            expressions = new List<Expression>();
        }
        /*
         * Property of how many expressions are
         * currently held in this class
         */
        public int NumberExpressions {
            get { return expressions.Count; }
        }
        /*
         * Adds the given expression to the list
         * of expressions
         * @param c - Nonnull expression to add to
         *    the boolean expression
         * @throws ArgumentNullException if c is null
         */
        public void AddExpression(Expression c) {
            if (c == null) {
                throw new ArgumentNullException("Cannot add null expression.");
            }
            expressions.Add(c);
        }
        /*
         * The representation of this boolean 
         * expressions
         * @returns The current expressions in this
         *    class (empty if none)
         */
        public string Representation(int depthLevel) {
            // Depth must be zero or more because it sets how many tabs indent this level.
            if (depthLevel < 0) {
                throw new ArgumentException("Cannot pass negative depth");
            }
            string indent = new string('\t', depthLevel);
            string toReturn = indent;
            // With no children the result is an empty string, not a bare indent or empty
            // parentheses.
            if (expressions.Count > 0) {
                for (int i = 0; i < expressions.Count; i++) {
                    // Children are rendered at the same depth as this node, so nested groups get
                    // their extra indent only from this node's own "\n\t" separators.
                    toReturn += expressions[i].Representation(depthLevel);
                    if (i < expressions.Count - 1) {
                        // The separator sits between children only, never after the last. With AND
                        // at depth 1 the text between two children is "\n\t\tAND ".
                        toReturn += "\n\t" + indent + bType + " ";
                    }
                }
                // Wraps the children in parentheses on their own lines at this level's indent, so
                // the result always starts with a newline.
                return "\n" + indent + "(\n" + toReturn + "\n" + indent + ")";
            }
            return "";
        }
    }
}
