using System;
using System.Collections;

namespace DorsaVia
{
	/// <summary>
	/// Evaluates a reverse-Polish registration formula over an owner name. Tokens are separated
	/// by blanks: whole numbers, the operators + - *, and the variables c (length of the name),
	/// i (index of the character) and key (its character code). The formula is evaluated once per
	/// character and the results are summed; the code is that sum modulo 100000, as five digits.
	/// </summary>
	public class RPNCodeEvaluator
	{
		public static string CalculateCode(string username, string rpn)
		{
			if (username == null || username.Length == 0)
				throw new ArgumentException("An owner name is needed.", "username");
			long sum = 0;
			for (int i = 0; i < username.Length; i++)
			{
				sum += Evaluate(rpn, username.Length, i, username[i]);
			}
			long code = ((sum % 100000) + 100000) % 100000;
			return code.ToString("00000");
		}

		private static long Evaluate(string rpn, int c, int i, int key)
		{
			Stack stack = new Stack();
			foreach (string token in rpn.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				switch (token)
				{
					case "+":
					case "-":
					case "*":
						long b = (long)stack.Pop();
						long a = (long)stack.Pop();
						if (token == "+") stack.Push(a + b);
						else if (token == "-") stack.Push(a - b);
						else stack.Push(a * b);
						break;
					case "c":
						stack.Push((long)c);
						break;
					case "i":
						stack.Push((long)i);
						break;
					case "key":
						stack.Push((long)key);
						break;
					default:
						stack.Push(Int64.Parse(token));
						break;
				}
			}
			if (stack.Count != 1)
				throw new FormatException("The formula does not reduce to one value.");
			return (long)stack.Pop();
		}
	}
}
