using System;
using System.Collections.Generic;
using System.Windows;

namespace SubstitutionTool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // InitializeCombo must run after InitializeComponent, because the combo boxes it fills
            // are created by loading the XAML.
            InitializeComponent();
            InitializeCombo();
        }

        //Count the number of each letter in the text input and display raw results
        private void Letters_Click(object sender, RoutedEventArgs e)
        {
            letterCount();
        }

        //Display pattern results based on selected pattern length
        private void Patterns_Click(object sender, RoutedEventArgs e)
        {
            patternCount();
        }

        //Count the number of letters in the text
        private void letterCount()
        {
            char[] buffer = inputBox.Text.ToCharArray();
            int[] score = new int[26];

            // Only lowercase a-z are counted; case is not folded.
            for (int runner = 0; runner < buffer.Length; runner++)
            {
                try
                {
                    char current = buffer[runner];
                    //Count of A:first letter(97)-97, B:98-97...
                    int number = current - 97;
                    Console.WriteLine("letter place: " + number);
                    score[number] += 1;
                    Console.WriteLine("running total: " + score[number]);
                }
                catch { }
            }

            // The counts are split across two blocks, A-M here and N-Z in resultsBlock2. The
            // labels are uppercase, but the counts are for lowercase letters.
            resultsBlock1.Text = "A\t" + score[0] + "\r\n" +
                                 "B\t" + score[1] + "\r\n" +
                                 "C\t" + score[2] + "\r\n" +
                                 "D\t" + score[3] + "\r\n" +
                                 "E\t" + score[4] + "\r\n" +
                                 "F\t" + score[5] + "\r\n" +
                                 "G\t" + score[6] + "\r\n" +
                                 "H\t" + score[7] + "\r\n" +
                                 "I\t" + score[8] + "\r\n" +
                                 "J\t" + score[9] + "\r\n" +
                                 "K\t" + score[10] + "\r\n" +
                                 "L\t" + score[11] + "\r\n" +
                                 "M\t" + score[12];
            resultsBlock2.Text = "N\t" + score[13] + "\r\n" +
                                 "O\t" + score[14] + "\r\n" +
                                 "P\t" + score[15] + "\r\n" +
                                 "Q\t" + score[16] + "\r\n" +
                                 "R\t" + score[17] + "\r\n" +
                                 "S\t" + score[18] + "\r\n" +
                                 "T\t" + score[19] + "\r\n" +
                                 "U\t" + score[20] + "\r\n" +
                                 "V\t" + score[21] + "\r\n" +
                                 "W\t" + score[22] + "\r\n" +
                                 "X\t" + score[23] + "\r\n" +
                                 "Y\t" + score[24] + "\r\n" +
                                 "Z\t" + score[25] + "\r\n";
        }

        //Find the number of occurrences of a pattern 
        //(e.g. hhh, heh, hi, ho)
        private void patternCount()
        {
            // Patterns are overlapping runs of k+1 characters, one starting at every index. For
            // example, "hehe" with k = 1 gives "he", "eh", "he", so "he" is reported with a count
            // of 2.
            char[] textArray = inputBox.Text.ToCharArray();

            string foundPatterns = "";
            //throwaway - will be used to hold each pattern that the text is split into
            string ptrnHolder;

            //Use this int as factor for pattern length
            int k = patternDropdown.SelectedIndex;

            //Using an easily-indexed structure
            Dictionary<int, string> patterns = new Dictionary<int, string>();

            //Stop this many places from the end of the text
            //Otherwise the index runs past the end of the text
            for (int i = 0; i < textArray.Length - k; i++)
            {
                // The loop stops at i < Length - k so that the last run ends exactly at index
                // Length - 1. Empty or too-short text yields no runs, and the block is cleared.
                ptrnHolder = textArray[i].ToString();

                //Each pattern starts with the next unread index of the text
                //We want patterns to be length (k+1)
                //Stop when k = patternLength
                for (int j = 1; j <= k; j++)
                {
                    //While k <= patternLength, add successive places in text array
                    ptrnHolder += textArray[i + j].ToString();
                }

                //Add entire pattern once all characters are read
                patterns.Add(i, ptrnHolder);
            }

            //Using a map to keep track of the match total
            Dictionary<string, int> ptrnTotals = new Dictionary<string, int>();

            foreach (string val in patterns.Values)
            {
                if (ptrnTotals.ContainsKey(val))
                {
                    ptrnTotals[val] = ptrnTotals[val] + 1;
                }
                else
                {
                    ptrnTotals[val] = 1;
                }
            }
            //Each distinct pattern provides a value
            //And there's a record that corresponds with that pattern
            //So we can find the frequency for each pattern found

            foreach (KeyValuePair<string, int> pair in ptrnTotals)
            {
                // Runs seen only once are left out of the display.
                if (pair.Value > 1)
                {
                    Console.WriteLine(pair.Key + ": " + pair.Value);
                    foundPatterns += pair.Key + "\t" + pair.Value + "\r\n";
                }
            }

            //Write patterns to GUI textblock
            patternsBlock.Text = foundPatterns;
        }


        //Initialize dropdowns for substitution
        private void InitializeCombo()
        {
            // Items are one-letter strings, so Convert.ToChar in Swap_Click turns each selection
            // back into its character.
            oldChar1.Items.Add("a");
            oldChar1.Items.Add("b");
            oldChar1.Items.Add("c");
            oldChar1.Items.Add("d");
            oldChar1.Items.Add("e");
            oldChar1.Items.Add("f");
            oldChar1.Items.Add("g");
            oldChar1.Items.Add("h");
            oldChar1.Items.Add("i");
            oldChar1.Items.Add("j");
            oldChar1.Items.Add("k");
            oldChar1.Items.Add("l");
            oldChar1.Items.Add("m");
            oldChar1.Items.Add("n");
            oldChar1.Items.Add("o");
            oldChar1.Items.Add("p");
            oldChar1.Items.Add("q");
            oldChar1.Items.Add("r");
            oldChar1.Items.Add("s");
            oldChar1.Items.Add("t");
            oldChar1.Items.Add("u");
            oldChar1.Items.Add("v");
            oldChar1.Items.Add("w");
            oldChar1.Items.Add("x");
            oldChar1.Items.Add("y");
            oldChar1.Items.Add("z");
            newChar1.Items.Add("a");
            newChar1.Items.Add("b");
            newChar1.Items.Add("c");
            newChar1.Items.Add("d");
            newChar1.Items.Add("e");
            newChar1.Items.Add("f");
            newChar1.Items.Add("g");
            newChar1.Items.Add("h");
            newChar1.Items.Add("i");
            newChar1.Items.Add("j");
            newChar1.Items.Add("k");
            newChar1.Items.Add("l");
            newChar1.Items.Add("m");
            newChar1.Items.Add("n");
            newChar1.Items.Add("o");
            newChar1.Items.Add("p");
            newChar1.Items.Add("q");
            newChar1.Items.Add("r");
            newChar1.Items.Add("s");
            newChar1.Items.Add("t");
            newChar1.Items.Add("u");
            newChar1.Items.Add("v");
            newChar1.Items.Add("w");
            newChar1.Items.Add("x");
            newChar1.Items.Add("y");
            newChar1.Items.Add("z");
        }

        //Swap lowercase letters
        private void Swap_Click(object sender, RoutedEventArgs e)
        {
            string temp = inputBox.Text;

            Console.WriteLine(oldChar1.SelectedValue);
            Console.WriteLine(newChar1.SelectedValue);

            char firstletter = Convert.ToChar(oldChar1.SelectedValue);
            char secondletter = Convert.ToChar(newChar1.SelectedValue);

            // This is a three-step swap through a placeholder. Replacing first with second
            // directly would merge both letters into one before the reverse step, and the swap
            // could not be undone. For example, a with e on "tea" gives "te@", then "ta@", then
            // "tae". Picking the same letter twice leaves the text unchanged.
            temp = temp.Replace(firstletter, '@');

            Console.WriteLine("old, @: " + temp);

            temp = temp.Replace(secondletter, firstletter);

            Console.WriteLine("new, temp: " + temp);

            temp = temp.Replace('@', secondletter);

            Console.WriteLine("@, holder: " + temp);

            // The result is only previewed here; inputBox is left unchanged until Update_Click.
            swapBlock.Text = temp;
        }

        private void Update_Click(object sender, RoutedEventArgs e)
        {
            // The swapped text is copied back first so that both counts are recomputed on the new
            // input.
            inputBox.Text = swapBlock.Text;
            letterCount();
            patternCount();
        }
    }
}
