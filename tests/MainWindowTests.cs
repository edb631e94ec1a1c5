/*
 * Checks the main window's letter counts, repeated-run listing, letter swap and update actions by
 * driving its named controls. Each test runs on its own STA thread through OnWindow. It sets the
 * input text and dropdown choices, raises a button's Click, then reads the result text blocks. The
 * choices and text are set before the press, and the update test presses swap before update.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Xunit;

namespace SubstitutionTool.Tests
{
    public class MainWindowTests
    {
        //Create the window on an STA thread, as WPF needs, and rethrow here what the thread threw
        private static void OnWindow(Action<MainWindow> job)
        {
            // Written on the worker thread and read only after Join returns, so the exception is
            // seen here once the thread has finished.
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    job(new MainWindow());
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // The apartment state has to be set before Start; setting it on a started thread
            // throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // Capture keeps the original stack trace, so the test failure points at the code
                // that threw on the STA thread.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static void Enter(MainWindow window, string text)
        {
            ((TextBox)window.FindName("inputBox")).Text = text;
        }

        private static void Choose(MainWindow window, string dropdown, object item)
        {
            ((ComboBox)window.FindName(dropdown)).SelectedItem = item;
        }

        //Fire the button's Click as a press does, so the XAML's Click wiring is used
        private static void Press(MainWindow window, string button)
        {
            ((Button)window.FindName(button)).RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        private static string Read(MainWindow window, string block)
        {
            return ((TextBlock)window.FindName(block)).Text;
        }

        [Fact]
        public void LettersCountsOnlyLowercaseLetters()
        {
            OnWindow(window =>
            {
                Enter(window, "abba, Zz!");
                Press(window, "lettersButton");
                Assert.StartsWith("A\t2\r\nB\t2\r\nC\t0", Read(window, "resultsBlock1"));
                // In "abba, Zz!" only the lowercase z gives Z its count of 1, so the capital Z is
                // not counted.
                Assert.Contains("Z\t1", Read(window, "resultsBlock2"));
            });
        }

        [Fact]
        public void PatternsListsRepeatedRunsOfChosenLength()
        {
            OnWindow(window =>
            {
                Choose(window, "patternDropdown", window.FindName("cbi3"));
                Enter(window, "the cat the hat");
                Press(window, "patternsButton");
                // In "the cat the hat" only "the" (at 0 and 8) and "he " (at 1 and 9) occur twice
                // among the three-character runs, and each of the other runs occurs once.
                Assert.Equal("the\t2\r\nhe \t2\r\n", Read(window, "patternsBlock"));
            });
        }

        [Fact]
        public void PatternsWithNoLengthChosenUsesLengthOne()
        {
            OnWindow(window =>
            {
                Enter(window, "the cat the hat");
                Press(window, "patternsButton");
                // With length one, t appears 4 times, h 3 times and e twice, and these three lead
                // the list.
                Assert.StartsWith("t\t4\r\nh\t3\r\ne\t2\r\n", Read(window, "patternsBlock"));
            });
        }

        [Fact]
        public void SwapExchangesTheTwoChosenLetters()
        {
            OnWindow(window =>
            {
                Choose(window, "oldChar1", "a");
                Choose(window, "newChar1", "b");
                Enter(window, "abc cab");
                Press(window, "swapButton");
                // Both directions are swapped: a becomes b and b becomes a, while c and the space
                // stay put.
                Assert.Equal("bac cba", Read(window, "swapBlock"));
            });
        }

        [Fact]
        public void UpdateTakesSwapResultAndCountsAgain()
        {
            OnWindow(window =>
            {
                Choose(window, "patternDropdown", window.FindName("cbi2"));
                Choose(window, "oldChar1", "a");
                Choose(window, "newChar1", "b");
                Enter(window, "abc cab");
                Press(window, "swapButton");
                // Update puts the swap result back into the input box and recounts. With length
                // two, "bac cba" repeats only "ba", at 0 and 5.
                Press(window, "updateButton");
                Assert.Equal("bac cba", ((TextBox)window.FindName("inputBox")).Text);
                Assert.StartsWith("A\t2\r\nB\t2\r\nC\t2", Read(window, "resultsBlock1"));
                Assert.Equal("ba\t2\r\n", Read(window, "patternsBlock"));
            });
        }
    }
}
