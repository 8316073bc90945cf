/*
 * Turns a text filter into a typed predicate `Expression<Func<TEntity, bool>>` over the properties
 * of `TEntity`. `Parse` gets lexems from the injected lexer and checks their structure with
 * `ValidateLexems`. It then hands them to `BuildExpression`, a two-stack operator-precedence pass:
 * literals and field accesses go to an output stack, and operators wait on a lexem stack until
 * precedence or a closing parenthesis sends them to `CreateOperationExpression`. An `in`/`not in`
 * array is read straight from the shared enumerator by `CreateArrayExpression`, and each literal
 * becomes a constant through `CreateConstantExpression`. Every failure is a plain `Exception`
 * whose message carries the lexem offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using System.Reflection;

using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Holds no per-call state apart from the injected lexer, so each `Parse` call works only on
    /// its own lexem list and stacks.
    /// </summary>
    public class ExpressionParser : IExpressionParser
    {
        /// <summary>
        /// Supplies the lexems for each `Parse` call, and is the only dependency of this class.
        /// </summary>
        private readonly ILexer _lexer;

        public ExpressionParser(ILexer lexer)
        {
            this._lexer = lexer;
        }

        public Expression<Func<TEntity, bool>> Parse<TEntity>(string expression) where TEntity: class
        {
            // `ToList` runs the lexer once, because `ValidateLexems` and `BuildExpression` each
            // take their own enumerator over the same sequence.
            var lexems = this._lexer.Process(expression).ToList();

            // Structural errors (unbalanced parentheses, a bad `in` array, `is` without `empty`)
            // are reported here, before any expression node or reflection lookup is built.
            ValidateLexems(lexems);

            // The same `ParameterExpression` instance must be used both inside the body and as the
            // lambda's parameter, otherwise the lambda would refer to an unbound parameter.
            var resultParam = Expression.Parameter(typeof (TEntity), "p");

            return Expression.Lambda<Func<TEntity, bool>>(BuildExpression(lexems, resultParam), resultParam);
        }

        /// <summary>
        /// Makes one forward pass that checks only token order, not types. It counts parentheses
        /// and requires `in`/`not in` to sit between a field name and a curly-bracket array. It
        /// requires `is`/`is not` to sit between a field name and `empty`. It checks that array
        /// items share one lexem type and are separated by commas. Empty input passes here; it is
        /// rejected later in `BuildExpression`.
        /// </summary>
        private static void ValidateLexems(IEnumerable<Lexem> lexems)
        {
            var iterator = lexems.GetEnumerator();

            Lexem prevLexem = null;

            // Running balance of parentheses; only its final value is checked, so an order like `)
            // (` passes here and is rejected by `BuildExpression` instead.
            int par = 0;

            while (iterator.MoveNext())
            {
                var currentLexem = iterator.Current;

                if (currentLexem.Type == LexemType.OpenParenthesis)
                    par++;

                if (currentLexem.Type == LexemType.CloseParenthesis)
                    par--;

                // Besides checking the field name, this branch advances the enumerator itself so
                // that the next lexem can be checked without waiting for the next loop turn.
                if (currentLexem.Type == LexemType.In || currentLexem.Type == LexemType.NotIn)
                {
                    if (prevLexem == null || prevLexem.Type != LexemType.FieldName)
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: There is no field name before the \"in\" operator. ", currentLexem.Offset));
                    }

                    if (iterator.MoveNext())
                    {
                        // After this shift `currentLexem` is the `ArrayOpen` and `prevLexem` is
                        // the `in` lexem, so the array check further down runs in this same
                        // iteration and finds the `in` before it.
                        prevLexem = currentLexem;
                        currentLexem = iterator.Current;
                        if (currentLexem.Type != LexemType.ArrayOpen)
                        {
                            throw new Exception(string.Format("A syntax error in the filter at {0}: There is no array after the \"in\" operator or the array syntax is incorrect (arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}).", currentLexem.Offset));
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: There is no array after the \"in\" operator or the array syntax is incorrect (arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}).", currentLexem.Offset));
                    }
                }

                // Same pattern as `in`: the lexem after `is`/`is not` is consumed here and must be
                // `empty`, which is then left as `prevLexem` at the end of the iteration.
                if (currentLexem.Type == LexemType.Is || currentLexem.Type == LexemType.IsNot)
                {
                    if (prevLexem == null || prevLexem.Type != LexemType.FieldName)
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: There is no field name before the \"is\" operator.", currentLexem.Offset));
                    }

                    if (iterator.MoveNext())
                    {
                        prevLexem = currentLexem;
                        currentLexem = iterator.Current;
                        if (currentLexem.Type != LexemType.Empty)
                        {
                            throw new Exception(string.Format("A syntax error in the filter at {0}: The \"empty\" keyword must be specified after the \"is\" operator.", currentLexem.Offset));
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: The \"empty\" keyword must be specified after the \"is\" operator.", currentLexem.Offset));
                    }
                }

                // Reached either right after an `in` in this iteration or for a stray `{`; in the
                // second case `prevLexem` is not `in` and the filter is rejected.
                if (currentLexem.Type == LexemType.ArrayOpen)
                {
                    if (prevLexem == null || (prevLexem.Type != LexemType.In && prevLexem.Type != LexemType.NotIn))
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: There is no \"in\" operator before the array. Arrays can be used with \"in\" only.", currentLexem.Offset));
                    }

                    if (!iterator.MoveNext())
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", currentLexem.Offset));
                    }

                    currentLexem = iterator.Current;

                    // The first item fixes the type that every later item must match. `ArrayClose`
                    // here means an empty array `{}`, which the loop below skips entirely.
                    LexemType prevType = currentLexem.Type;

                    switch (prevType)
                    {
                        case LexemType.ArrayClose:
                        case LexemType.Decimal:
                        case LexemType.TypedText:
                        case LexemType.Date:
                        case LexemType.DateTime:
                            break;

                        default:
                            throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition. Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.", currentLexem.Offset));
                    }

                    // Each turn checks the current item's type, then expects either `}` (which
                    // ends the loop) or a comma followed by another item. Running out of lexems at
                    // any point means the closing bracket is missing.
                    while (currentLexem.Type != LexemType.ArrayClose)
                    {
                        if (currentLexem.Type != prevType)
                        {
                            throw new Exception(string.Format("An error in the filter expression at {0}: Array elements have different types. They must be of the same type.", currentLexem.Offset));
                        }

                        if (!iterator.MoveNext())
                        {
                            throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", currentLexem.Offset));
                        }

                        currentLexem = iterator.Current;

                        if (currentLexem.Type != LexemType.ArrayClose)
                        {
                            if (currentLexem.Type != LexemType.ArrayComma)
                            {
                                throw new Exception(string.Format("A syntax error in the filter at {0}: Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.", currentLexem.Offset));
                            }

                            if (!iterator.MoveNext())
                            {
                                throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", currentLexem.Offset));
                            }

                            currentLexem = iterator.Current;
                        }
                    }
                }

                // After an array this is the `ArrayClose` lexem, so a following lexem sees `}` as
                // its predecessor rather than the field or `in`.
                prevLexem = currentLexem;
            }

            // `prevLexem` cannot be null here, because a non-zero count means at least one
            // parenthesis lexem was read.
            if (par != 0)
            {
                throw new Exception(string.Format("A syntax error in the filter at {0}: The number of opening and closing parentheses is not the same.", prevLexem.Offset));
            }
        }

        /// <summary>
        /// Binding strength for the precedence pass: comparisons 4, `not` 3, `and` 2, `or` 1.
        /// Parentheses get 0, so no operator ever pops past an open parenthesis. For `a = 1 or b =
        /// 2 and c = 3`, the `and` does not pop the `or` (2 &gt; 1), so the result is `a = 1 or (b
        /// = 2 and c = 3)`.
        /// </summary>
        private static byte GetPriority(Lexem op)
        {
            switch (op.Type)
            {
                case LexemType.OpenParenthesis:
                case LexemType.CloseParenthesis:
                    return 0;
                case LexemType.Or:
                    return 1;
                case LexemType.And:
                    return 2;
                case LexemType.Not:
                    return 3;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// Создает выражение из последовательности лексем.
        /// </summary>
        /// <param name="lexems">Последовательность лексем</param>
        /// <param name="param">Параметр лямбда-выражение типа TEntity</param>
        private static Expression BuildExpression(IEnumerable<Lexem> lexems, ParameterExpression param)
        {
            // `output` holds finished subexpressions in operand order. `stack` holds operators and
            // open parentheses still waiting for their operands.
            Stack<Expression> output = new Stack<Expression>();
            //Обработка скобок
            Stack<Lexem> stack = new Stack<Lexem>();
            var iterator = lexems.GetEnumerator();

            while (iterator.MoveNext())
            {
                var lexem = iterator.Current;

                switch (lexem.Type)
                {
                    // литералы
                    case LexemType.Value:
                        output.Push(CreateConstantExpression(lexem));
                        break;
                    case LexemType.True:
                        output.Push(Expression.Constant(true));
                        break;
                    case LexemType.False:
                        output.Push(Expression.Constant(false));
                        break;
                    case LexemType.Empty:
                        output.Push(Expression.Constant(null));
                        break;
                    case LexemType.Decimal:
                    case LexemType.Date:
                    case LexemType.DateTime:
                    case LexemType.TypedText:
                        output.Push(CreateConstantExpression(lexem));
                        break;
                    //имя поля
                    case LexemType.FieldName:
                        // The lookup is case-insensitive and takes the first public instance
                        // member of that name, so `amount` matches a property `Amount`. An unknown
                        // name throws with the lexem's offset.
                        var member = param.Type.GetMember(lexem.Value, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).FirstOrDefault();

                        if (member == null)
                        {
                            throw new Exception(string.Format("An error in the filter expression at {1}: The field name '{0}' is unknown.", lexem.Value, lexem.Offset));
                        }

                        output.Push(Expression.MakeMemberAccess(param, member));
                        break;
                    //математические операции
                    case LexemType.LessThan:
                    case LexemType.LessThanOrEqual:
                    case LexemType.GreaterThan:
                    case LexemType.GreaterThanOrEqual:
                    case LexemType.Contains:
                    case LexemType.NotContains:
                    case LexemType.Equal:
                    case LexemType.NotEqual:
                    case LexemType.In:
                    case LexemType.NotIn:
                    case LexemType.Is:
                    case LexemType.IsNot:
                    //логические операции
                    case LexemType.And:
                    case LexemType.Or:
                    case LexemType.Not:
                        // Before an operator is pushed, every waiting operator with equal or
                        // higher priority is applied first, which makes equal priorities group
                        // left to right. For `not a = 1`, `=` (4) does not pop `not` (3), so the
                        // result is `not (a = 1)`.
                        while (stack.Count > 0 && GetPriority(lexem) <= GetPriority(stack.Peek()))
                        {
                            output.Push(CreateOperationExpression(stack.Pop(), output));
                        }
                        stack.Push(lexem);
                        break;
                    // An open parenthesis is pushed without popping anything, and it acts as a
                    // floor for later operators because its priority is 0.
                    case LexemType.OpenParenthesis:
                        stack.Push(lexem);
                        break;
                    case LexemType.CloseParenthesis:
                        // Applies every operator back to the matching open parenthesis, then
                        // discards that parenthesis. If no open parenthesis is left, the close has
                        // no partner.
                        while (stack.Count > 0 && stack.Peek().Type != LexemType.OpenParenthesis)
                        {
                            output.Push(CreateOperationExpression(stack.Pop(), output));
                        }
                        if (stack.Count > 0 && stack.Peek().Type == LexemType.OpenParenthesis)
                        {
                            stack.Pop();
                        }
                        else
                        {
                            throw new Exception(string.Format("A syntax error in the filter at {0}: The number of opening and closing parentheses is not the same.", lexem.Offset));
                        }
                        break;
                    // By now the `in` lexem is on top of `stack` and the field access is on top of
                    // `output`. `CreateArrayExpression` consumes the array items and the closing
                    // `}` from the same enumerator, so the main loop resumes after the array with
                    // a finished boolean on `output`.
                    case LexemType.ArrayOpen:
                        var leftExpr = output.Pop();
                        output.Push(CreateArrayExpression(stack, iterator, leftExpr));
                        break;
                }
            }
            // Applies all operators still waiting once the input is exhausted. An open parenthesis
            // left on the stack means it was never closed.
            while (stack.Count > 0 && stack.Peek().Type != LexemType.OpenParenthesis)
            {
                output.Push(CreateOperationExpression(stack.Pop(), output));
            }

            if (stack.Count > 0 && stack.Peek().Type == LexemType.OpenParenthesis)
            {
                throw new Exception(string.Format("A syntax error in the filter at {0}: The number of opening and closing parentheses is not the same.", iterator.Current.Offset));
            }
            // A well-formed filter reduces to exactly one expression. Empty input leaves zero, and
            // two operands with no operator between them leave two.
            if (output.Count != 1) throw new Exception("A syntax error in the filter at {0}.");
            return output.Pop();
        }

        /// <summary>
        /// Builds `array.Contains(field)` for `in`, or its negation for `not in`. It pops the `in`
        /// lexem from the operator stack and reads items from the shared enumerator up to and
        /// including the closing `}`. It also checks that the first item's lexem type fits the
        /// field type.
        /// </summary>
        private static Expression CreateArrayExpression(Stack<Lexem> stack, IEnumerator<Lexem> iterator, Expression left)
        {
            Type varType;

            // The `in` lexem was pushed onto `stack` just before its array began, so it is
            // expected to be on top here.
            if (stack.Peek().Type != LexemType.In && stack.Peek().Type != LexemType.NotIn)
            {
                throw new Exception(string.Format("A syntax error in the filter at {0}: There is no \"in\" operator before the array. Arrays can be used with \"in\" only.", stack.Peek().Offset));
            }

            Lexem inOperation = stack.Pop();

            if (!iterator.MoveNext())
            {
                throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", inOperation.Offset));
            }

            Lexem currentLexem = iterator.Current;

            List<ConstantExpression> arrayList = new List<ConstantExpression>();

            LexemType itemType = currentLexem.Type;

            // Type compatibility is decided from the first item only, because later items must
            // share its lexem type. Text needs a string field. A decimal needs a decimal, int or
            // float field (nullable allowed). A date or date-time needs a `DateTime` or
            // `DateTime?` field.
            switch (itemType)
            {
                case LexemType.TypedText:
                    varType = typeof(string);
                    if (left.Type != typeof(string))
                    {
                        throw new Exception(string.Format("An error in the filter expression at {0}: The item type is not compatible with the field type.", currentLexem.Offset));
                    }
                    break;

                case LexemType.Decimal:
                    varType = typeof(decimal);
                    if (left.Type != typeof(decimal) && left.Type != typeof(decimal?) && left.Type != typeof(int) && left.Type != typeof(int?) && left.Type != typeof(float) && left.Type != typeof(float?))
                    {
                        throw new Exception(string.Format("An error in the filter expression at {0}: The item type is not compatible with the field type.", currentLexem.Offset));
                    }
                    break;

                case LexemType.Date:
                    if (left.Type != typeof(DateTime) && left.Type != typeof(DateTime?))
                    {
                        throw new Exception(string.Format("An error in the filter expression at {0}: The item type is not compatible with the field type.", currentLexem.Offset));
                    }
                    varType = typeof(DateTime);
                    break;

                case LexemType.DateTime:
                    if (left.Type != typeof(DateTime) && left.Type != typeof(DateTime?))
                    {
                        throw new Exception(string.Format("An error in the filter expression at {0}: The item type is not compatible with the field type.", currentLexem.Offset));
                    }
                    varType = typeof(DateTime);
                    break;

                // The empty array `{}` passes with no type check. Its `Contains` call is always
                // false, so `in {}` is false and `not in {}` is true.
                case LexemType.ArrayClose:
                    varType = typeof(string);
                    break;

                default:
                    throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition. Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.", currentLexem.Offset));
            }

            // Same item/comma/bracket walk as in `ValidateLexems`, but this one also collects each
            // item as a constant.
            while (currentLexem.Type != LexemType.ArrayClose)
            {
                if (currentLexem.Type != itemType)
                {
                    throw new Exception(string.Format("An error in the filter expression at {0}: Array elements have different types. They must be of the same type.", currentLexem.Offset));
                }

                arrayList.Add(CreateConstantExpression(currentLexem));

                if (!iterator.MoveNext())
                {
                    throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", currentLexem.Offset));
                }

                currentLexem = iterator.Current;

                if (currentLexem.Type != LexemType.ArrayClose)
                {
                    if (currentLexem.Type != LexemType.ArrayComma)
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: Arrays must be enclosed in curly brackets and have items separated by commas: {{'aaa', 'bbb'}}.", currentLexem.Offset));
                    }

                    if (!iterator.MoveNext())
                    {
                        throw new Exception(string.Format("A syntax error in the filter at {0}: Wrong array definition.  The closing curly bracket '}}' is absent.", currentLexem.Offset));
                    }

                    currentLexem = iterator.Current;
                }
            }

            // The array is typed by the field, not by the literal, so `Contains` takes the field
            // value as is, nullable or not.
            varType = left.Type;

            // Each collected value is converted with `Convert.ChangeType` to the field's
            // underlying type, then wrapped as a constant of the field's own type. For an `int?`
            // field with `{1, 2}`, the decimals 1m and 2m become ints 1 and 2, stored in an
            // `int?[]`.
            NewArrayExpression initArray = Expression.NewArrayInit(varType, 
                arrayList.Select(cExp => (Expression)Expression.Constant(Convert.ChangeType(cExp.Value, Nullable.GetUnderlyingType(varType) ?? varType), varType)).ToArray());

            // Arrays implement `ICollection<T>`, so the generic interface's `Contains` can be
            // called on the `NewArrayInit` node with the field as its argument.
            var containsMethod = typeof(ICollection<>).MakeGenericType(varType).GetMethod("Contains");

            var containsExpression = Expression.Call(initArray, containsMethod, left);

            if (inOperation.Type == LexemType.NotIn)
            {
                return Expression.Not(containsExpression);
            }

            return containsExpression;
        }

        /// <summary>
        /// Создание константы типа ConstantExpression
        /// </summary>
        /// <param name="lexem">Лексема с заполненным свойствами Type и Value</param>
        private static ConstantExpression CreateConstantExpression(Lexem lexem)
        {
            // Turns a literal lexem into a typed constant. Every quoted kind has its first and
            // last character (the quotes) removed, and each doubled quote is collapsed, so
            // `'it''s'` becomes `it's`.
            string s;

            switch (lexem.Type)
            {
                case LexemType.Decimal:
                    // No culture is passed, so the decimal text is parsed with the current thread
                    // culture.
                    return Expression.Constant(Decimal.Parse(lexem.Value));
                case LexemType.TypedText:
                    s = lexem.Value;
                    s = s.Substring(1, s.Length - 2);
                    s = s.Replace("''", "'");
                    return Expression.Constant(s);
                case LexemType.Date:
                    s = lexem.Value;
                    s = s.Substring(1, s.Length - 2);
                    s = s.Replace("''", "'");
                    // Dates must match `yyyy-MM-dd` exactly under the invariant culture; any other
                    // layout makes `ParseExact` throw.
                    return Expression.Constant(DateTime.ParseExact(s, "yyyy-MM-dd", CultureInfo.InvariantCulture));
                case LexemType.DateTime:
                    s = lexem.Value;
                    s = s.Substring(1, s.Length - 2);
                    s = s.Replace("''", "'");
                    // Date-times must match `yyyy-MM-dd HH:mm` exactly, with a 24-hour clock and
                    // no seconds.
                    return Expression.Constant(DateTime.ParseExact(s, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                case LexemType.Value:
                    s = lexem.Value;
                    s = s.Substring(1, s.Length - 2);
                    s = s.Replace("''", "'");
                    // The generic `Value` kind is also read as a date, but with culture-dependent
                    // `DateTime.Parse` instead of an exact format.
                    return Expression.Constant(DateTime.Parse(s));
                default:
                    // Other lexem types produce no constant and return null to the caller.
                    return null;
            }
        }

        /// <summary>
        /// Pops the operands for one operator from `output`, right operand first, and returns the
        /// combined node. Any exception raised while building (an empty stack, an impossible
        /// conversion, a missing method) is replaced by a message naming the field, operator, value
        /// and offset.
        /// </summary>
        private static Expression CreateOperationExpression(Lexem op, Stack<Expression> output)
        {
            Expression right = null;
            Expression left = null;
            try
            {
                switch (op.Type)
                {
                    // `Expression.Or`/`Expression.And` build non-short-circuit nodes. For bool
                    // operands they give the logical result with both sides evaluated.
                    case LexemType.Or:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.Or(left, right);
                    case LexemType.And:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.And(left, right);
                    // `not` is unary, so it takes only one operand from `output`.
                    case LexemType.Not:
                        return Expression.Not(output.Pop());
                    // The right side, normally a literal, is converted to the field's type so that
                    // both operands match. For example, a decimal literal is converted for an
                    // `int` field.
                    case LexemType.LessThan:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.LessThan(left, Expression.Convert(right, left.Type));
                    case LexemType.LessThanOrEqual:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.LessThanOrEqual(left, Expression.Convert(right, left.Type));
                    case LexemType.GreaterThan:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.GreaterThan(left, Expression.Convert(right, left.Type));
                    case LexemType.GreaterThanOrEqual:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.GreaterThanOrEqual(left, Expression.Convert(right, left.Type));
                    // Looks up an instance method named `Contains` on the field's type that
                    // accepts the literal's type, such as `string.Contains(string)` for a text
                    // field with a text literal.
                    case LexemType.Contains:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.Call(left, "Contains", null, right);
                    case LexemType.NotContains:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.Not(Expression.Call(left, "Contains", null, right));
                    case LexemType.Equal:
                        right = output.Pop();
                        left = output.Pop();

                        // A comparison with a bool constant is simplified: `flag = true` becomes
                        // `flag` itself and `flag = false` becomes `not flag`.
                        if (left.Type == typeof (bool) && right.NodeType == ExpressionType.Constant && right.Type == typeof (bool))
                        {
                            return ((ConstantExpression)right).Value.Equals(true) ? left : Expression.Not(left);
                        }
                        else if (left.Type == typeof(Guid) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && Guid.TryParse((string)((ConstantExpression)right).Value, out Guid g))
                        {
                            // A text literal compared to a `Guid` field is parsed into a `Guid`
                            // constant when it is a valid GUID. Otherwise control falls through to
                            // the general conversion at the end.
                            return Expression.Equal(left, Expression.Constant(g));
                        }
                        else if (left.Type == typeof(Guid?) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && Guid.TryParse((string)((ConstantExpression)right).Value, out Guid ng))
                        {
                            // For a `Guid?` field the parsed constant is converted to `Guid?` so
                            // that both operands of `Equal` have the same type.
                            return Expression.Equal(left, Expression.Convert(Expression.Constant(ng), typeof(Guid?)));
                        }
                        else if (left.Type == typeof(int) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && int.TryParse((string)((ConstantExpression)right).Value, out int i))
                        {
                            // A text literal that parses as an integer is compared to an `int`
                            // field as an int constant.
                            return Expression.Equal(left, Expression.Constant(i));
                        }

                        else
                        {
                            // General case: the right side is converted to the field's type. If
                            // that conversion is not defined, the catch below reports it.
                            return Expression.Equal(left, Expression.Convert(right, left.Type));
                        }

                    case LexemType.NotEqual:
                        right = output.Pop();
                        left = output.Pop();

                        if (left.Type == typeof(bool) && right.NodeType == ExpressionType.Constant && right.Type == typeof(bool))
                        {
                            // Mirror of the `Equal` shortcut: `flag <> true` becomes `not flag`,
                            // and `flag <> false` becomes `flag`.
                            return ((ConstantExpression)right).Value.Equals(true) ? Expression.Not(left) : left;
                        }
                        else if (left.Type == typeof(Guid) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && Guid.TryParse((string)((ConstantExpression)right).Value, out Guid g))
                        {
                            return Expression.NotEqual(left, Expression.Constant(g));
                        }
                        else if (left.Type == typeof(Guid?) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && Guid.TryParse((string)((ConstantExpression)right).Value, out Guid ng))
                        {
                            return Expression.NotEqual(left, Expression.Convert(Expression.Constant(ng), typeof(Guid?)));
                        }
                        else if (left.Type == typeof(int) && right.NodeType == ExpressionType.Constant && right.Type == typeof(string) && int.TryParse((string)((ConstantExpression)right).Value, out int i))
                        {
                            return Expression.NotEqual(left, Expression.Constant(i));
                        }

                        else
                        {
                            return Expression.NotEqual(left, Expression.Convert(right, left.Type));
                        }
                    case LexemType.Is:
                        right = output.Pop();
                        left = output.Pop();

                        // The popped right operand is the `empty` constant and is not used; the
                        // field is compared with a null typed as the field. For a non-nullable
                        // value-type field `Expression.Constant` throws, and the catch reports it.
                        return Expression.Equal(left, Expression.Constant(null, left.Type));
                    case LexemType.IsNot:
                        right = output.Pop();
                        left = output.Pop();

                        return Expression.NotEqual(left, Expression.Constant(null, left.Type));
                    case LexemType.In:
                    case LexemType.NotIn:
                        right = output.Pop();
                        left = output.Pop();
                        return Expression.Constant(false);
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Uses the member name when the left side is a plain field access, and otherwise
                // the expression's text. `left` is still null if the failure happened while
                // popping.
                var name = (left as MemberExpression)?.Member.Name ?? left?.ToString();

                throw new Exception(string.Format("Unable to create an expression for the field '{0}', operator '{2}' and value '{1}'. The position in the filter string: {3}.", name, right, op.Type, op.Offset));
            }

            // Reached only for an operator type that the switch above does not handle.
            throw new Exception(string.Format("An error in the filter expression at {0}.", op.Offset));
        }
    }
}
