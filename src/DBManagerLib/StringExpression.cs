/*
 * Builds a SQL condition that compares a bracketed column name with a quoted string literal,
 * either by exact equality or by a LIKE substring match. Closing brackets in the name and single
 * quotes in the literal are doubled so that they stay inside their delimiters.
 */
using System;

namespace DBManagerLib
{
    public class StringExpression : Expression
    {
        public enum StringComparison { EQUALS, CONTAINS }

        private const string CONTAINS = "like";
        private const string EQUALS = "=";

        private StringComparison op;
        private string operand1;
        private string operand2;

        public StringExpression(string operand1, StringComparison op, string operand2)
        {
            this.operand1 = operand1;
            this.operand2 = operand2;
            this.op = op;
        }

        /// <summary>
        /// For example, column Name with CONTAINS and literal O'Brien gives [Name] like
        /// '%O''Brien%'. An unrecognised operator yields an empty string.
        /// </summary>
        public string Representation(int depthLevel)
        {
            // A null operand stays null, and string.Format renders it as empty text between the
            // delimiters.
            string column = operand1 == null ? null : operand1.Replace("]", "]]");
            string literal = operand2 == null ? null : operand2.Replace("'", "''");

            string end = "";
            switch(op)
            {
                case StringComparison.CONTAINS:
                    end = string.Format("[{0}] {1} '%{2}%'", column, CONTAINS, literal);
                    break;
                case StringComparison.EQUALS:
                    end = string.Format("[{0}] {1} '{2}'", column, EQUALS, literal);
                    break;
                default:
                    end = ""; 
                    break;
            }


            string representation = "";

            representation += end;

            return representation;
        }

        
    }
}
