/*
 * Defines the TTex command, which runs a fixed list of ZWTestCase objects in order. It prints each
 * failure and then the number of tests that passed.
 */
using System;
using System.Collections.Generic;

using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex
{
    public class T_IxlaBex
    {
        List<ZWTestCase> _tests;

        void Initialize()
        {
            _tests = new List<ZWTestCase>();
            _tests.Add(new tests.t_InsertNotchesOnEverySize());
        }

        [CommandMethod("TTex")]
        public static void Test_Start()
        {
            var tests = new T_IxlaBex();
            tests.Initialize();
            tests.Evaluate();
        }

        private void Evaluate()
        {
            int passed = 0;
            // Each test runs Initialize, then Evaluate, then CleanUp in finally, so cleanup
            // happens even after an exception. A false Initialize is printed, but Evaluate is
            // still attempted.
            foreach (var test in _tests)
            {
                try
                {
                    if (!test.Initialize())
                    {
                        ZWPrinter.Print("failed to initialize test:" + test.ToString());
                        ZWPrinter.Print(test.ErrorMessage);
                    }
                    if (!test.Evaluate())
                    {
                        ZWPrinter.Print("failed to evaluate test:" + test.ToString());
                        ZWPrinter.Print(test.ErrorMessage);
                    }
                    else
                    {
                        // Only a true Evaluate counts as a pass. An exception is printed and the
                        // loop moves on to the next test.
                        passed++;
                    }
                }
                catch (System.Exception ex)
                {
                    ZWPrinter.Print(ex);
                }
                finally
                {
                    test.CleanUp();
                }
            }
            // With one test passing, this prints "1 passed ".
            ZWPrinter.Print(passed.ToString()+" passed ");

        }
    }
}
