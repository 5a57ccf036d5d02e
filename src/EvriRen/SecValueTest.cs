/*
 * Exercises four wrapped numeric types: SecValueInt32, SecValueInt64, SecValueFloat and
 * SecValueDouble. The public Test entry runs one routine per type and then a cross-type conversion
 * check. Each per-type routine first round-trips the numbers 10 to 990 through the Value property.
 * It then resets the wrapper to 10 and checks in-place Add, Sub, Mul and Div, the binary operators
 * against primitives and the other wrappers, and the comparison operators. Every check throws a
 * plain Exception on mismatch, so the first failure aborts the whole run and nothing is returned
 * or logged.
 */
using System;

namespace EvriRen
{
    /// <summary>
    /// Holds only static routines, and Test is the only public one, so callers drive every check
    /// through it.
    /// </summary>
    public class SecValueTest
    {
        /// <summary>
        /// Checks SecValueInt64 against int, long, float, double and the three other wrapper types,
        /// always with operands holding 10.
        /// </summary>
        static void testSecValueInt64()
        {
            // The float argument 5 is never checked, because the loop's first assignment replaces
            // it before any read.
            SecValueInt64 s64 = new SecValueInt64(5f);

            // Runs for i = 10, 20, …, 990, which is 99 passes. Every value is a whole number well
            // inside float precision, so each conversion below is exact and the != tests can use
            // exact equality.
            for (int i = 10; i < 1000; i += 10)
            {
                int a = i;
                long b = i;
                float c = i;
                double d = i;

                // Four assignments per pass feed the same number through int, long, float and
                // double sources. Each one is read back straight away, so a setter or getter that
                // loses the value fails on that pass.
                s64.Value = a;
                if (s64.Value != a) throw new Exception();

                s64.Value = b;
                if (s64.Value != b) throw new Exception();

                // The float has to be cast to long before it is assigned. For these whole numbers
                // the truncation keeps the value, so 990f becomes 990.
                s64.Value = (long)c;
                if (s64.Value != c) throw new Exception();

                // This compares against the long copy b rather than d. Both hold the same number,
                // so the check is equivalent.
                s64.Value = (long)d;
                if (s64.Value != b) throw new Exception();
            }

            // These partner wrappers are all built with 10 so that mixed-type arithmetic gives the
            // same 20, 0, 100 and 1 as the primitive cases.
            SecValueInt32 s32 = new SecValueInt32(10);
            SecValueFloat sf = new SecValueFloat(10);
            SecValueDouble sd = new SecValueDouble(10);

            // The loop leaves 990 in s64, and the in-place chain below needs a known starting
            // value of 10.
            s64.Value = 10;

            // Each in-place step builds on the previous result: 10 + 10 = 20, 20 − 10 = 10, 10 ×
            // 10 = 100 and 100 ÷ 10 = 10, which brings s64 back to 10 for the operator checks.
            s64.Add(10);
            if (s64 != 20) throw new Exception();

            s64.Sub(10);
            if (s64 != 10) throw new Exception();

            s64.Mul(10);
            if (s64 != 100) throw new Exception();

            s64.Div(10);
            if (s64 != 10) throw new Exception();

            // Each line expects a result computed from 10, so s64 must stay 10 across all of them.
            // The binary operators are therefore required to return a new result and leave s64
            // unchanged. With 10 on both sides the expected results are 20, 0, 100 and 1.
            if ((s64 + (int)10) != 20) throw new Exception();
            if ((s64 - (int)10) != 0) throw new Exception();
            if ((s64 * (int)10) != 100) throw new Exception();
            if ((s64 / (int)10) != 1) throw new Exception();

            // Putting the primitive on the left exercises the operator overloads that take the
            // primitive first. 10 − s64 is 0 and 10 ÷ s64 is 1 only because both operands are 10.
            if ((int)10 + s64 != 20) throw new Exception();
            if ((int)10 - s64 != 0) throw new Exception();
            if ((int)10 * s64 != 100) throw new Exception();
            if ((int)10 / s64 != 1) throw new Exception();

            // The long operands pick the long overloads, and the expected results are the same as
            // in the int case.
            if ((s64 + (long)10) != 20) throw new Exception();
            if ((s64 - (long)10) != 0) throw new Exception();
            if ((s64 * (long)10) != 100) throw new Exception();
            if ((s64 / (long)10) != 1) throw new Exception();

            if ((long)10 + s64 != 20) throw new Exception();
            if ((long)10 - s64 != 0) throw new Exception();
            if ((long)10 * s64 != 100) throw new Exception();
            if ((long)10 / s64 != 1) throw new Exception();

            // With float operands the results are floating values. For 10 and 10 they are exactly
            // 20, 0, 100 and 1, so comparing them with integer literals is still exact.
            if ((s64 + (float)10) != 20) throw new Exception();
            if ((s64 - (float)10) != 0) throw new Exception();
            if ((s64 * (float)10) != 100) throw new Exception();
            if ((s64 / (float)10) != 1) throw new Exception();

            if ((float)10 + s64 != 20) throw new Exception();
            if ((float)10 - s64 != 0) throw new Exception();
            if ((float)10 * s64 != 100) throw new Exception();
            if ((float)10 / s64 != 1) throw new Exception();

            // The double overloads are checked here, with the same exact expectations.
            if ((s64 + (double)10) != 20) throw new Exception();
            if ((s64 - (double)10) != 0) throw new Exception();
            if ((s64 * (double)10) != 100) throw new Exception();
            if ((s64 / (double)10) != 1) throw new Exception();

            if ((double)10 + s64 != 20) throw new Exception();
            if ((double)10 - s64 != 0) throw new Exception();
            if ((double)10 * s64 != 100) throw new Exception();
            if ((double)10 / s64 != 1) throw new Exception();

            // The right operand is another wrapper type holding 10. This covers each cross-type
            // operator pairing between SecValueInt64 and SecValueInt32.
            if ((s64 + s32) != 20) throw new Exception();
            if ((s64 - s32) != 0) throw new Exception();
            if ((s64 * s32) != 100) throw new Exception();
            if ((s64 / s32) != 1) throw new Exception();

            // The wrapper order is swapped so that both operand orders are tried for each pair.
            if ((s32 + s64) != 20) throw new Exception();
            if ((s32 - s64) != 0) throw new Exception();
            if ((s32 * s64) != 100) throw new Exception();
            if ((s32 / s64) != 1) throw new Exception();

            // Mixes the integer wrapper with SecValueFloat. Both hold 10, so the results are exact
            // whatever the result type is.
            if ((s64 + sf) != 20) throw new Exception();
            if ((s64 - sf) != 0) throw new Exception();
            if ((s64 * sf) != 100) throw new Exception();
            if ((s64 / sf) != 1) throw new Exception();

            if ((sf + s64) != 20) throw new Exception();
            if ((sf - s64) != 0) throw new Exception();
            if ((sf * s64) != 100) throw new Exception();
            if ((sf / s64) != 1) throw new Exception();

            // Mixes the integer wrapper with SecValueDouble in both operand orders.
            if ((s64 + sd) != 20) throw new Exception();
            if ((s64 - sd) != 0) throw new Exception();
            if ((s64 * sd) != 100) throw new Exception();
            if ((s64 / sd) != 1) throw new Exception();

            if ((sd + s64) != 20) throw new Exception();
            if ((sd - s64) != 0) throw new Exception();
            if ((sd * s64) != 100) throw new Exception();
            if ((sd / s64) != 1) throw new Exception();

            // Each line throws when its relation holds, so every relation here must be false for
            // s64 = 10: 10 < 10, 10 > 10, 10 <= 1, 10 >= 11 and 10 == 11 are all false. The last
            // line throws unless s64 equals 10.
            if (s64 < (int)10) throw new Exception();
            if (s64 > (int)10) throw new Exception();
            if (s64 <= (int)1) throw new Exception();
            if (s64 >= (int)11) throw new Exception();
            if (s64 == (int)11) throw new Exception();
            if (s64 != (int)10) throw new Exception();

            // 10 = s64;
            if (s64 != s32) throw new Exception();
            // Cross-type equality has to treat 10 in an Int64 wrapper as equal to 10 in a float or
            // double wrapper.
            if (s64 != sf) throw new Exception();
            if (s64 != sd) throw new Exception();

            // These are the same relations with the int on the left, which reaches the operator
            // overloads declared with the primitive first.
            if ((int)10 > s64) throw new Exception();
            if ((int)10 < s64) throw new Exception();
            if ((int)1 >= s64) throw new Exception();
            if ((int)11 <= s64) throw new Exception();
            if ((int)11 == s64) throw new Exception();
            if ((int)10 != s64) throw new Exception();

            // A second SecValueInt64 with the same value checks comparison between two instances
            // of one type.
            SecValueInt64 s64d = new SecValueInt64(10);

            // None of the partners is greater than or less than 10, so every strict comparison
            // must be false.
            if (s64 < s64d) throw new Exception();
            if (s64 < s32) throw new Exception();
            if (s64 < sf) throw new Exception();
            if (s64 < sd) throw new Exception();

            if (s64 > s64d) throw new Exception();
            if (s64 > s32) throw new Exception();
            if (s64 > sf) throw new Exception();
            if (s64 > sd) throw new Exception();

            // Relational operators bind tighter than ==, so this reads as (s64 <= s64d) == false.
            // It throws when <= fails for equal values, and >= is checked the same way below.
            if (s64 <= s64d == false) throw new Exception();
            if (s64 <= s32  == false) throw new Exception();
            if (s64 <= sf == false) throw new Exception();
            if (s64 <= sd == false) throw new Exception();

            if (s64 >= s64d == false) throw new Exception();
            if (s64 >= s32 == false) throw new Exception();
            if (s64 >= sf == false) throw new Exception();
            if (s64 >= sd == false) throw new Exception();
        }

        /// <summary>
        /// Runs the same checks as the Int64 routine for SecValueInt32. Assignments from long,
        /// float and double sources need an explicit int cast here.
        /// </summary>
        static void testSecValueInt32()
        {
            // Like the Int64 case, the float 5 passed to the constructor is replaced by the first
            // loop assignment and never checked.
            SecValueInt32 s32 = new SecValueInt32(5f);

            for (int i = 10; i < 1000; i += 10)
            {
                int a = i;
                long b = i;
                float c = i;
                double d = i;

                s32.Value = a;
                if (s32.Value != a) throw new Exception();

                // Narrowing long to int keeps the number because every loop value is below 1000.
                s32.Value = (int)b;
                if (s32.Value != b) throw new Exception();

                s32.Value = (int)c;
                if (s32.Value != c) throw new Exception();

                s32.Value = (int)d;
                if (s32.Value != b) throw new Exception();
            }

            // The partner wrappers hold 10, which matches the value s32 is reset to below.
            SecValueInt64 s64 = new SecValueInt64(10);
            SecValueFloat sf = new SecValueFloat(10);
            SecValueDouble sd = new SecValueDouble(10);

            // This clears the 990 left over from the loop so the in-place chain goes 10, 20, 10,
            // 100, 10.
            s32.Value = 10;

            s32.Add(10);
            if (s32 != 20) throw new Exception();

            s32.Sub(10);
            if (s32 != 10) throw new Exception();

            s32.Mul(10);
            if (s32 != 100) throw new Exception();

            s32.Div(10);
            if (s32 != 10) throw new Exception();

            // As in the Int64 routine, s32 must keep 10 through every binary operator for these
            // expectations to hold.
            if ((s32 + (int)10) != 20) throw new Exception();
            if ((s32 - (int)10) != 0) throw new Exception();
            if ((s32 * (int)10) != 100) throw new Exception();
            if ((s32 / (int)10) != 1) throw new Exception();

            if ((int)10 + s32 != 20) throw new Exception();
            if ((int)10 - s32 != 0) throw new Exception();
            if ((int)10 * s32 != 100) throw new Exception();
            if ((int)10 / s32 != 1) throw new Exception();

            if ((s32 + (long)10) != 20) throw new Exception();
            if ((s32 - (long)10) != 0) throw new Exception();
            if ((s32 * (long)10) != 100) throw new Exception();
            if ((s32 / (long)10) != 1) throw new Exception();

            if ((long)10 + s32 != 20) throw new Exception();
            if ((long)10 - s32 != 0) throw new Exception();
            if ((long)10 * s32 != 100) throw new Exception();
            if ((long)10 / s32 != 1) throw new Exception();

            if ((s32 + (float)10) != 20) throw new Exception();
            if ((s32 - (float)10) != 0) throw new Exception();
            if ((s32 * (float)10) != 100) throw new Exception();
            if ((s32 / (float)10) != 1) throw new Exception();

            if ((float)10 + s32 != 20) throw new Exception();
            if ((float)10 - s32 != 0) throw new Exception();
            if ((float)10 * s32 != 100) throw new Exception();
            if ((float)10 / s32 != 1) throw new Exception();

            if ((s32 + (double)10) != 20) throw new Exception();
            if ((s32 - (double)10) != 0) throw new Exception();
            if ((s32 * (double)10) != 100) throw new Exception();
            if ((s32 / (double)10) != 1) throw new Exception();

            if ((double)10 + s32 != 20) throw new Exception();
            if ((double)10 - s32 != 0) throw new Exception();
            if ((double)10 * s32 != 100) throw new Exception();
            if ((double)10 / s32 != 1) throw new Exception();

            // Checks mixed arithmetic with SecValueInt64 in both operand orders, with every
            // operand holding 10.
            if ((s32 + s64) != 20) throw new Exception();
            if ((s32 - s64) != 0) throw new Exception();
            if ((s32 * s64) != 100) throw new Exception();
            if ((s32 / s64) != 1) throw new Exception();

            if ((s64 + s32) != 20) throw new Exception();
            if ((s64 - s32) != 0) throw new Exception();
            if ((s64 * s32) != 100) throw new Exception();
            if ((s64 / s32) != 1) throw new Exception();

            // Pairs SecValueInt32 with the floating wrappers in both operand orders.
            if ((s32 + sf) != 20) throw new Exception();
            if ((s32 - sf) != 0) throw new Exception();
            if ((s32 * sf) != 100) throw new Exception();
            if ((s32 / sf) != 1) throw new Exception();

            if ((sf + s32) != 20) throw new Exception();
            if ((sf - s32) != 0) throw new Exception();
            if ((sf * s32) != 100) throw new Exception();
            if ((sf / s32) != 1) throw new Exception();

            if ((s32 + sd) != 20) throw new Exception();
            if ((s32 - sd) != 0) throw new Exception();
            if ((s32 * sd) != 100) throw new Exception();
            if ((s32 / sd) != 1) throw new Exception();

            if ((sd + s32) != 20) throw new Exception();
            if ((sd - s32) != 0) throw new Exception();
            if ((sd * s32) != 100) throw new Exception();
            if ((sd / s32) != 1) throw new Exception();

            // Every relation tested here must be false for a value of 10, so the only passing
            // outcome is that none of these lines throws.
            if (s32 < (int)10) throw new Exception();
            if (s32 > (int)10) throw new Exception();
            if (s32 <= (int)1) throw new Exception();
            if (s32 >= (int)11) throw new Exception();
            if (s32 == (int)11) throw new Exception();
            if (s32 != (int)10) throw new Exception();

            // 10 = s32;
            if (s32 != s64) throw new Exception();
            // Equality between SecValueInt32 and the floating wrappers compares the held numbers,
            // so 10 and 10.0 count as equal.
            if (s32 != sf) throw new Exception();
            if (s32 != sd) throw new Exception();

            if ((int)10 > s32) throw new Exception();
            if ((int)10 < s32) throw new Exception();
            if ((int)1 >= s32) throw new Exception();
            if ((int)11 <= s32) throw new Exception();
            if ((int)11 == s32) throw new Exception();
            if ((int)10 != s32) throw new Exception();

            // A same-type instance holding 10 acts as the partner for the comparison block.
            SecValueInt32 s32d = new SecValueInt32(10);

            if (s32 < s32d) throw new Exception();
            if (s32 < s64) throw new Exception();
            if (s32 < sf) throw new Exception();
            if (s32 < sd) throw new Exception();

            if (s32 > s32d) throw new Exception();
            if (s32 > s64) throw new Exception();
            if (s32 > sf) throw new Exception();
            if (s32 > sd) throw new Exception();

            // Because of precedence this is (s32 <= s32d) == false, and it throws if <= is false
            // for equal values.
            if (s32 <= s32d == false) throw new Exception();
            if (s32 <= s64 == false) throw new Exception();
            if (s32 <= sf == false) throw new Exception();
            if (s32 <= sd == false) throw new Exception();

            if (s32 >= s32d == false) throw new Exception();
            if (s32 >= s64 == false) throw new Exception();
            if (s32 >= sf == false) throw new Exception();
            if (s32 >= sd == false) throw new Exception();
        }

        /// <summary>
        /// Runs the same checks for SecValueFloat. The Value setter takes int, long and float
        /// sources directly, with no cast.
        /// </summary>
        static void testSecValueFloat()
        {
            // The parameterless constructor is used here, and the loop assigns Value before any
            // read.
            SecValueFloat sf = new SecValueFloat();

            for (int i = 10; i < 1000; i += 10)
            {
                int a = i;
                long b = i;
                float c = i;
                double d = i;

                sf.Value = a;
                if (sf.Value != a) throw new Exception();

                // Assigning a long to a float is an implicit conversion. Values up to 990 convert
                // exactly.
                sf.Value = b;
                if (sf.Value != b) throw new Exception();

                sf.Value = c;
                if (sf.Value != c) throw new Exception();

                // Narrowing the double to float is exact for these whole numbers, so comparing
                // with the long copy holds.
                sf.Value = (float)d;
                if (sf.Value != b) throw new Exception();
            }

            SecValueInt64 s64 = new SecValueInt64(10);
            SecValueInt32 s32 = new SecValueInt32(10);
            SecValueDouble sd = new SecValueDouble(10);

            // This resets the wrapper from 990 so the in-place chain starts at 10.
            sf.Value = 10;

            sf.Add(10);
            if (sf != 20) throw new Exception();

            sf.Sub(10);
            if (sf != 10) throw new Exception();

            sf.Mul(10);
            if (sf != 100) throw new Exception();

            sf.Div(10);
            if (sf != 10) throw new Exception();

            // The three float blocks use the same 10f operands, and each expects s64-style results
            // of 20, 0, 100 and 1 with sf unchanged at 10.
            if ((sf + 10f) != 20) throw new Exception();
            if ((sf - 10f) != 0) throw new Exception();
            if ((sf * 10f) != 100) throw new Exception();
            if ((sf / 10f) != 1) throw new Exception();

            if (10f + sf != 20) throw new Exception();
            if (10f - sf != 0) throw new Exception();
            if (10f * sf != 100) throw new Exception();
            if (10f / sf != 1) throw new Exception();

            if ((sf + 10f) != 20) throw new Exception();
            if ((sf - 10f) != 0) throw new Exception();
            if ((sf * 10f) != 100) throw new Exception();
            if ((sf / 10f) != 1) throw new Exception();

            if (10f + sf != 20) throw new Exception();
            if (10f - sf != 0) throw new Exception();
            if (10f * sf != 100) throw new Exception();
            if (10f / sf != 1) throw new Exception();

            if ((sf + 10f) != 20) throw new Exception();
            if ((sf - 10f) != 0) throw new Exception();
            if ((sf * 10f) != 100) throw new Exception();
            if ((sf / 10f) != 1) throw new Exception();

            if (10f + sf != 20) throw new Exception();
            if (10f - sf != 0) throw new Exception();
            if (10f * sf != 100) throw new Exception();
            if (10f / sf != 1) throw new Exception();

            // The double literals 10d pick the double overloads, and the results are exact for
            // operands of 10.
            if ((sf + 10d) != 20) throw new Exception();
            if ((sf - 10d) != 0) throw new Exception();
            if ((sf * 10d) != 100) throw new Exception();
            if ((sf / 10d) != 1) throw new Exception();

            if (10d + sf != 20) throw new Exception();
            if (10d - sf != 0) throw new Exception();
            if (10d * sf != 100) throw new Exception();
            if (10d / sf != 1) throw new Exception();

            // Mixes SecValueFloat with the integer wrappers in both operand orders.
            if ((sf + s64) != 20) throw new Exception();
            if ((sf - s64) != 0) throw new Exception();
            if ((sf * s64) != 100) throw new Exception();
            if ((sf / s64) != 1) throw new Exception();

            if ((s64 + sf) != 20) throw new Exception();
            if ((s64 - sf) != 0) throw new Exception();
            if ((s64 * sf) != 100) throw new Exception();
            if ((s64 / sf) != 1) throw new Exception();

            if ((sf + s32) != 20) throw new Exception();
            if ((sf - s32) != 0) throw new Exception();
            if ((sf * s32) != 100) throw new Exception();
            if ((sf / s32) != 1) throw new Exception();

            if ((s32 + sf) != 20) throw new Exception();
            if ((s32 - sf) != 0) throw new Exception();
            if ((s32 * sf) != 100) throw new Exception();
            if ((s32 / sf) != 1) throw new Exception();

            // Float and double wrappers both holding 10 give exact results, so the check does not
            // depend on precision differences.
            if ((sf + sd) != 20) throw new Exception();
            if ((sf - sd) != 0) throw new Exception();
            if ((sf * sd) != 100) throw new Exception();
            if ((sf / sd) != 1) throw new Exception();

            if ((sd + sf) != 20) throw new Exception();
            if ((sd - sf) != 0) throw new Exception();
            if ((sd * sf) != 100) throw new Exception();
            if ((sd / sf) != 1) throw new Exception();

            // Relations against int literals must all be false, except that sf must equal 10.
            if (sf < (int)10) throw new Exception();
            if (sf > (int)10) throw new Exception();
            if (sf <= (int)1) throw new Exception();
            if (sf >= (int)11) throw new Exception();
            if (sf == (int)11) throw new Exception();
            if (sf != (int)10) throw new Exception();

            // 10 = sf;
            if (sf != s64) throw new Exception();
            // Equality has to hold across float, Int64, Int32 and double wrappers that each store
            // 10.
            if (sf != s32) throw new Exception();
            if (sf != sd) throw new Exception();

            if ((int)10 > sf) throw new Exception();
            if ((int)10 < sf) throw new Exception();
            if ((int)1 >= sf) throw new Exception();
            if ((int)11 <= sf) throw new Exception();
            if ((int)11 == sf) throw new Exception();
            if ((int)10 != sf) throw new Exception();

            // A second SecValueFloat holding 10 acts as the same-type partner for the comparisons.
            SecValueFloat sfd = new SecValueFloat(10);

            if (sf < sfd) throw new Exception();
            if (sf < s64) throw new Exception();
            if (sf < s32) throw new Exception();
            if (sf < sd) throw new Exception();

            if (sf > sfd) throw new Exception();
            if (sf > s64) throw new Exception();
            if (sf > s32) throw new Exception();
            if (sf > sd) throw new Exception();

            // Non-strict comparisons with equal operands must all be true. Each line throws when
            // the result is false.
            if (sf <= sfd == false) throw new Exception();
            if (sf <= s64 == false) throw new Exception();
            if (sf <= s32 == false) throw new Exception();
            if (sf <= sd == false) throw new Exception();

            if (sf >= sfd == false) throw new Exception();
            if (sf >= s64 == false) throw new Exception();
            if (sf >= s32 == false) throw new Exception();
            if (sf >= sd == false) throw new Exception();
        }

        /// <summary>
        /// Runs the same checks for SecValueDouble, starting from the parameterless constructor.
        /// </summary>
        static void testSecValueDouble()
        {
            // The first loop assignment sets the value before any check reads it.
            SecValueDouble sd = new SecValueDouble();

            for (int i = 10; i < 1000; i += 10)
            {
                int a = i;
                long b = i;
                float c = i;
                double d = i;

                // The int, long and float sources all widen exactly to double for these whole
                // numbers.
                sd.Value = a;
                if (sd.Value != a) throw new Exception();

                sd.Value = b;
                if (sd.Value != b) throw new Exception();

                sd.Value = c;
                if (sd.Value != c) throw new Exception();

                // The double goes through float and back into the double wrapper. Values up to 990
                // survive unchanged, so the comparison with b holds.
                sd.Value = (float)d;
                if (sd.Value != b) throw new Exception();
            }

            SecValueInt64 s64 = new SecValueInt64(10);
            SecValueInt32 s32 = new SecValueInt32(10);
            SecValueFloat sf = new SecValueFloat(10);

            // This clears the loop's last value of 990 before the in-place chain runs.
            sd.Value = 10;

            sd.Add(10);
            if (sd != 20) throw new Exception();

            sd.Sub(10);
            if (sd != 10) throw new Exception();

            sd.Mul(10);
            if (sd != 100) throw new Exception();

            sd.Div(10);
            if (sd != 10) throw new Exception();

            // Bare 10 selects the int overloads, 10L selects long, 10f selects float and 10d
            // selects double, so all four primitive paths are reached.
            if ((sd + 10) != 20) throw new Exception();
            if ((sd - 10) != 0) throw new Exception();
            if ((sd * 10) != 100) throw new Exception();
            if ((sd / 10) != 1) throw new Exception();

            if (10 + sd != 20) throw new Exception();
            if (10 - sd != 0) throw new Exception();
            if (10 * sd != 100) throw new Exception();
            if (10 / sd != 1) throw new Exception();

            if ((sd + 10L) != 20) throw new Exception();
            if ((sd - 10L) != 0) throw new Exception();
            if ((sd * 10L) != 100) throw new Exception();
            if ((sd / 10L) != 1) throw new Exception();

            if (10L + sd != 20) throw new Exception();
            if (10L - sd != 0) throw new Exception();
            if (10L * sd != 100) throw new Exception();
            if (10L / sd != 1) throw new Exception();

            if ((sd + 10f) != 20) throw new Exception();
            if ((sd - 10f) != 0) throw new Exception();
            if ((sd * 10f) != 100) throw new Exception();
            if ((sd / 10f) != 1) throw new Exception();

            if (10f + sd != 20) throw new Exception();
            if (10f - sd != 0) throw new Exception();
            if (10f * sd != 100) throw new Exception();
            if (10f / sd != 1) throw new Exception();

            if ((sd + 10d) != 20) throw new Exception();
            if ((sd - 10d) != 0) throw new Exception();
            if ((sd * 10d) != 100) throw new Exception();
            if ((sd / 10d) != 1) throw new Exception();

            if (10d + sd != 20) throw new Exception();
            if (10d - sd != 0) throw new Exception();
            if (10d * sd != 100) throw new Exception();
            if (10d / sd != 1) throw new Exception();

            // Pairs SecValueDouble with each other wrapper in both operand orders, with every
            // value equal to 10.
            if ((sd + s64) != 20) throw new Exception();
            if ((sd - s64) != 0) throw new Exception();
            if ((sd * s64) != 100) throw new Exception();
            if ((sd / s64) != 1) throw new Exception();

            if ((s64 + sd) != 20) throw new Exception();
            if ((s64 - sd) != 0) throw new Exception();
            if ((s64 * sd) != 100) throw new Exception();
            if ((s64 / sd) != 1) throw new Exception();

            if ((sd + s32) != 20) throw new Exception();
            if ((sd - s32) != 0) throw new Exception();
            if ((sd * s32) != 100) throw new Exception();
            if ((sd / s32) != 1) throw new Exception();

            if ((s32 + sd) != 20) throw new Exception();
            if ((s32 - sd) != 0) throw new Exception();
            if ((s32 * sd) != 100) throw new Exception();
            if ((s32 / sd) != 1) throw new Exception();

            if ((sd + sf) != 20) throw new Exception();
            if ((sd - sf) != 0) throw new Exception();
            if ((sd * sf) != 100) throw new Exception();
            if ((sd / sf) != 1) throw new Exception();

            if ((sf + sd) != 20) throw new Exception();
            if ((sf - sd) != 0) throw new Exception();
            if ((sf * sd) != 100) throw new Exception();
            if ((sf / sd) != 1) throw new Exception();

            // Only the final equality test may hold for sd = 10; every other relation listed must
            // be false.
            if (sd < (int)10) throw new Exception();
            if (sd > (int)10) throw new Exception();
            if (sd <= (int)1) throw new Exception();
            if (sd >= (int)11) throw new Exception();
            if (sd == (int)11) throw new Exception();
            if (sd != (int)10) throw new Exception();

            // 10 = sd;
            if (sd != s64) throw new Exception();
            // Equality must hold across types when each wrapper stores 10.
            if (sd != s32) throw new Exception();
            if (sd != sf) throw new Exception();

            if ((int)10 > sd) throw new Exception();
            if ((int)10 < sd) throw new Exception();
            if ((int)1 >= sd) throw new Exception();
            if ((int)11 <= sd) throw new Exception();
            if ((int)11 == sd) throw new Exception();
            if ((int)10 != sd) throw new Exception();

            // A same-type partner holding 10 is used for the strict and non-strict comparisons
            // below.
            SecValueDouble sdd = new SecValueDouble(10);

            if (sd < sdd) throw new Exception();
            if (sd < s64) throw new Exception();
            if (sd < s32) throw new Exception();
            if (sd < sf) throw new Exception();

            if (sd > sdd) throw new Exception();
            if (sd > s64) throw new Exception();
            if (sd > s32) throw new Exception();
            if (sd > sf) throw new Exception();

            // Because of precedence these are (sd <= x) == false, and they pass only when <= and
            // >= return true for equal values.
            if (sd <= sdd == false) throw new Exception();
            if (sd <= s64 == false) throw new Exception();
            if (sd <= s32 == false) throw new Exception();
            if (sd <= sf == false) throw new Exception();

            if (sd >= sdd == false) throw new Exception();
            if (sd >= s64 == false) throw new Exception();
            if (sd >= s32 == false) throw new Exception();
            if (sd >= sf == false) throw new Exception();
        }

        /// <summary>
        /// Checks the explicit conversions between wrapper types. The variables are reassigned in a
        /// chain, so the order of the four casts decides the results.
        /// </summary>
        static void testSecValue()
        {
            SecValueInt32 s32 = new SecValueInt32(10);
            SecValueInt64 s64 = new SecValueInt64(20);
            SecValueFloat sf = new SecValueFloat(30);
            SecValueDouble sd = new SecValueDouble(40);

            // s32 takes 20 from s64, s64 takes 30 from sf, sf takes 40 from sd, and sd takes 20
            // from the s32 reassigned on the first line rather than the original 10.
            s32 = (SecValueInt32)s64;
            s64 = (SecValueInt64)sf;
            sf = (SecValueFloat)sd;
            sd = (SecValueDouble)s32;

            // The expected values 20, 30, 40 and 20 follow from the cast order above.
            if (s32 != 20) throw new Exception();
            if (s64 != 30) throw new Exception();
            if (sf != 40) throw new Exception();
            if (sd != 20) throw new Exception();
        }

        /// <summary>
        /// The public entry point. It returns normally only if every check passes, and any mismatch
        /// propagates an Exception to the caller.
        /// </summary>
        public static void Test()
        {
            // The routines share no state because each builds its own wrappers. A throw in an
            // earlier routine skips all the later ones.
            testSecValueInt32();
            testSecValueInt64();
            testSecValueFloat();
            testSecValueDouble();
            testSecValue();
        }
    }
}
