/*
 * Builds a monster stat block from the form, writes it to an HTML page and opens it, and can also
 * fill the form with random picks. CREATE_Click checks the inputs and swaps in defaults, which it
 * then lists on the page. It splits a total derived from the challenge rating into eight ranked
 * scores, then works out hit points, damage, dice strings and perception, and fills placeholders
 * in Template.txt and the attack templates. The randomise handlers draw comma-separated entries
 * from set lines of Random Elements.txt, and the guess handlers roll a to-hit number. Clear_all
 * empties the panels, and three Checked handlers keep attack options apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Diagnostics;

namespace Monster_Generator_2
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Computes the point total that CREATE_Click splits among the eight ranked entries;
        /// CREATE_Click calls only its static Totals.
        /// </summary>
        private class GeneratedM
        {
            public double challV;
            public GeneratedM(double challv)
            {
                challV = challv;
            }
            /// <summary>
            /// Evaluates a cubic in the rating with constant coefficients and returns the raw
            /// double, unrounded. For a rating of 5: 0.0144×125 − 0.5198×25 + 8.6528×5 + 73.374 =
            /// 1.8 − 12.995 + 43.264 + 73.374 = 105.443. A rating of 0 gives the constant 73.374.
            /// The caller keeps the fraction, so the last score absorbs it when it is rounded.
            /// </summary>
            public static double Totals(double challnum)
            {
                double totalstats = 0.0144 * (challnum * challnum * challnum) - 0.5198 * (challnum * challnum) + 8.6528 * challnum + 73.374;
                return totalstats;
            }
        }

        /// <summary>
        /// InitializeComponent builds the controls declared in the XAML, so every named box the
        /// handlers read exists only after it runs.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads every input, replaces bad ones in their boxes so the form shows what was used, and
        /// builds the stat block from top to bottom. Each default also adds a label to
        /// PresentErrors and sets a flag, and the flags decide whether Error Message.txt is merged
        /// into the page. All numbers are computed before the template is touched. Placeholders are
        /// then replaced in an order that matters wherever one replacement inserts text that holds
        /// another placeholder.
        /// </summary>
        private void CREATE_Click(object sender, RoutedEventArgs e)
        {
            // Collects the names of inputs that were replaced by defaults, in check order. Joined
            // with ", " they become {presenterrors}; for example, Size and Stat Variability give
            // "Size, Stat Variability".
            List<string> PresentErrors = new List<string>();
            bool defaultsize = false;
            // The hit die is read by the selected size's position, so typed text that is none of
            // the sizes falls back to Medium as an empty box does.
            if (msize.Text == "" || msize.SelectedIndex == -1)
            {
                // The hit-die lookup further down indexes SizeTable.txt by msize.SelectedIndex. By
                // then the box needs a selected item, not only this text.
                msize.Text = "Medium";
                defaultsize = true;
                PresentErrors.Add("Size");
            }
            bool defaultcr = false;
            // The || chain stops at the first true test, so Convert.ToDecimal runs only after
            // TryParse has accepted the text and cannot throw here. Fractional ratings such as 0.5
            // pass. Blanks, non-numbers and negatives become 5. Both parses use the current
            // culture.
            if (chall.Text == "" || Decimal.TryParse(chall.Text, out _) == false || Convert.ToDecimal(chall.Text) < 0)
            {
                chall.Text = "5";
                defaultcr = true;
                PresentErrors.Add("Challenge Rating");
            }
            // A rating above 45 stops the whole build. The box is reset to 5 and the handler
            // returns before any file is read or written, so no page opens. 45 itself passes, and
            // a size default already applied above stays in its box.
            if (Convert.ToDecimal(chall.Text) > 45)
            {
                chall.Text = "5";
                MessageBox.Show("A challenge rating that high, are you trying to kill your computer? Jesus Christ...");
                return;
            }

            

            bool defaultstatbool = false;
            // Variability must be a whole number from 0 to 10. It scales the spread of each rolled
            // score below, and 0 makes every roll land on the running average. Decimal text such
            // as 2.5 fails Int32.TryParse and becomes 5.
            if (stat.Text == "" || Int32.TryParse(stat.Text, out _) == false || Convert.ToInt32(stat.Text) > 10 || Convert.ToInt32(stat.Text) < 0)
            {
                stat.Text = "5";
                defaultstatbool = true;
                PresentErrors.Add("Stat Variability");
            }



            bool defaultranktext = false;
            // The eight boxes are joined and then searched for each name. So the check only asks
            // that each of the eight names appear somewhere in the combined text; one miss resets
            // all eight boxes.
            string statrankcomb = statrank1.Text + statrank2.Text + statrank3.Text + statrank4.Text + statrank5.Text + statrank6.Text + statrank7.Text + statrank8.Text;
            if (statrankcomb.Contains("HP") == false || statrankcomb.Contains("AC") == false || statrankcomb.Contains("CHA") == false || statrankcomb.Contains("CON") == false || statrankcomb.Contains("DEX") == false || statrankcomb.Contains("INT") == false || statrankcomb.Contains("STR") == false || statrankcomb.Contains("WIS") == false)
            {
                // The reset order ranks HP highest and CHA lowest, because box one receives the
                // largest score and box eight the smallest.
                statrank1.Text = "HP";
                statrank2.Text = "AC";
                statrank3.Text = "STR";
                statrank4.Text = "DEX";
                statrank5.Text = "CON";
                statrank6.Text = "INT";
                statrank7.Text = "WIS";
                statrank8.Text = "CHA";
                defaultranktext = true;
                PresentErrors.Add("Stat Rankings");
            }

            //make stats here
            double chall1 = Convert.ToDouble(chall.Text);
            // The default rating of 5 gives a total of 105.443, as traced at Totals.
            double totalstats = GeneratedM.Totals(chall1);
            // totalstats is used up by the loop below. totalstatz keeps the untouched total so
            // that the eighth score can be whatever remains.
            double totalstatz = totalstats;
            // The starting contents only fill the slots. The loop overwrites indexes 0 to 6, and
            // the remainder step fills index 7.
            double[] GeneratedAbil = new double[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            // Counts the scores still to be drawn, so each draw centres on the remaining total
            // divided by the remaining count.
            double abilityNumber = 8;

            Random rndstat = new Random();  
            // Only seven of the eight scores are rolled. The eighth is computed, so the eight add
            // up to the total.
            for (int j = 0; j < 7; j++)
            {
                // The average is recomputed on each pass from what is left.
                double averageStat = totalstats / abilityNumber;
                double overallstat = Convert.ToDouble(stat.Text);
                // The spread is the average times variability/11, so variability 10 allows about
                // ±91% and 0 allows none. Trace for rating 5, variability 5, first pass: average
                // 105.443/8 = 13.18, spread 5.99, bounds 7.19 and 19.17. Convert.ToInt32 rounds
                // these to 7 and 19, with halves going to the even integer.
                double averageStatr1 = averageStat - (averageStat * (overallstat / 11));
                int averageStatr = Convert.ToInt32(averageStatr1);
                double averageStats1 = averageStat + (averageStat * (overallstat / 11));
                int averageStats = Convert.ToInt32(averageStats1);
                // Random.Next excludes its upper bound, so the example draws 7 to 18. When both
                // bounds round to the same integer, Next returns that value, which is how
                // variability 0 yields the average.
                double newstat = rndstat.Next(averageStatr,averageStats);
                GeneratedAbil[j] = newstat;
                // Subtracting each draw and lowering the count re-centres later draws. A high
                // early score lowers the average left for the rest: drawing 18 first leaves 87.443
                // over 7, an average of 12.49.
                totalstats = totalstats - newstat;
                abilityNumber--;
            }

            double mustbe;
            // The seven draws are integers, so the remainder keeps the fractional part of the
            // total. With 105.443 and draws summing to 90, it is 15.443, which rounds to 15.
            mustbe = totalstatz - (GeneratedAbil[0] + GeneratedAbil[1] + GeneratedAbil[2] + GeneratedAbil[3] + GeneratedAbil[4] + GeneratedAbil[5] + GeneratedAbil[6]);
            double mustbeinteger = Math.Round(mustbe, 0);
            GeneratedAbil[7] = mustbeinteger;


            // Sorting ascending puts the smallest score at index 0 and the largest at index 7. The
            // rank mapping below reads from the end.
            Array.Sort(GeneratedAbil);

            int ww = 0;
            // The starting values only fill the slots; each is overwritten in the loop.
            decimal[] monstermstat = new decimal[] { 0, 1, 2, 3, 4, 5, 6, 7 };
            foreach (double dd in GeneratedAbil)
            {
                // Each score becomes floor((score − 10) / 2). The division is done in decimal so
                // it is exact before flooring: 15 gives 2, 10 gives 0, 9 gives floor(−0.5) = −1.
                // ww walks both arrays in the same sorted order.
                monstermstat[ww] = Math.Floor((Convert.ToDecimal(GeneratedAbil[ww] - 10)/2));
                ww++;
            }
            //This is the two monstermstat generators, the first handles numbers, the second sorts it into a dictionary with the full stat names
            int[] monsterstat = Array.ConvertAll(GeneratedAbil, new Converter<double, int>(Convert.ToInt32));
            // Each box's text becomes a key, so box one maps to the largest score and box eight to
            // the smallest. Dictionary.Add throws on a repeated key, so the eight boxes must hold
            // eight different texts. The later lookups of "HP", "AC", "STR" and the rest need
            // those exact, case-sensitive texts.
            Dictionary<string, int> monstersstats = new Dictionary<string, int>();
            string rank1 = statrank1.Text;
            monstersstats.Add(rank1, monsterstat[7]);
            string rank2 = statrank2.Text;
            monstersstats.Add(rank2, monsterstat[6]);
            string rank3 = statrank3.Text;
            monstersstats.Add(rank3, monsterstat[5]);
            string rank4 = statrank4.Text;
            monstersstats.Add(rank4, monsterstat[4]);
            string rank5 = statrank5.Text;
            monstersstats.Add(rank5, monsterstat[3]);
            string rank6 = statrank6.Text;
            monstersstats.Add(rank6, monsterstat[2]);
            string rank7 = statrank7.Text;
            monstersstats.Add(rank7, monsterstat[1]);
            string rank8 = statrank8.Text;
            monstersstats.Add(rank8, monsterstat[0]);

            // Uses the same keys as monstersstats but holds the modifiers computed above. Hit
            // points read CON from here, and perception reads WIS.
            Dictionary<string, decimal> monsternumstat = new Dictionary<string, decimal>();
            monsternumstat.Add(rank1, monstermstat[7]);
            monsternumstat.Add(rank2, monstermstat[6]);
            monsternumstat.Add(rank3, monstermstat[5]);
            monsternumstat.Add(rank4, monstermstat[4]);
            monsternumstat.Add(rank5, monstermstat[3]);
            monsternumstat.Add(rank6, monstermstat[2]);
            monsternumstat.Add(rank7, monstermstat[1]);
            monsternumstat.Add(rank8, monstermstat[0]);
            //two separate dictionaries for the stats, one that has numbers used for findng modifiers,
            //the other that is ints used for use in the "create" function for stats



            string[] sizetable = File.ReadAllLines("SizeTable.txt");
            // The size's position in the list picks the line of SizeTable.txt, which is parsed as
            // a number. This throws if the file has fewer lines than the list has sizes, or if the
            // line is not numeric.
            double hitdie = Convert.ToDouble(sizetable[msize.SelectedIndex]);
            // Gives the average roll of a die with that many faces; for example, 8 gives (1 + 8) /
            // 2 = 4.5.
            double hitdieaverage = (1 + hitdie) / 2;
            // The HP-ranked score serves as the count of dice: hit points = average × count + CON
            // modifier × count. With an HP score of 20, a table value of 8 and a CON modifier of
            // 2: 4.5 × 20 + 2 × 20 = 130. A negative CON modifier lowers the total, and
            // Convert.ToInt32 rounds the decimal result.
            int hitpoints = Convert.ToInt32(((Convert.ToDecimal(hitdieaverage) * monstersstats["HP"]) + (monsternumstat["CON"]) * monstersstats["HP"]));
            // The raw HP score is replaced, so from here on monstersstats["HP"] holds hit points,
            // and that is what the page prints.
            monstersstats.Remove("HP");
            monstersstats.Add("HP", hitpoints);






            // Target average damage is another cubic in the rating. For rating 5: −0.6125 + 3.47 +
            // 18.172 + 3.8234 = 24.85.
            double dmgCurve = -0.0049 * (chall1 * chall1 * chall1) + 0.1388 * (chall1 * chall1) + 3.6344 * chall1 + 3.8234;
            Random rndstatDone = new Random();
            double dmgLow1 = dmgCurve - dmgCurve * 0.1;
            int dmgLow = Convert.ToInt32(dmgLow1);
            double dmgHigh1 = dmgCurve + dmgCurve * 0.1;
            int dmgHigh = Convert.ToInt32(dmgHigh1);
            // The roll lands within about ±10% of the curve. For rating 5 the bounds round to 22
            // and 27, so Next returns 22 to 26.
            double dmgRoll = rndstatDone.Next(dmgLow, dmgHigh);





            //multiattack
            bool multi = false;
            int dmgatk1a;
            // IsChecked is a nullable bool, so only true counts. With multiattack the rolled
            // damage is halved for the single attack (24 becomes 12), and multi later switches on
            // the multiattack lines.
            if (attack1multi.IsChecked == true)
            {
                dmgatk1a = Convert.ToInt32(dmgRoll / 2);
                multi = true;
            }
            else
            {
                dmgatk1a = Convert.ToInt32(dmgRoll);
            }





            // Attack two's damage repeats the same curve and ±10% bounds but draws its own roll
            // from the same Random. It is never halved, because multiattack applies only to attack
            // one.
            double intD1 = -0.0049 * (chall1 * chall1 * chall1) + 0.1388 * (chall1 * chall1) + 3.6344 * chall1 + 3.8234;
            double intD2 = intD1 - intD1 * 0.1;
            int intD3 = Convert.ToInt32(intD2);
            double intD4 = intD1 + intD1 * 0.1;
            int intD5 = Convert.ToInt32(intD4);
            int attdmg = rndstatDone.Next(intD3, intD5);

            int percept2;
            // Contains is case-sensitive, so a lower-case "perception" is not found and the bonus
            // is 0.
            if (skills.Text.Contains("Perception") == true)
            {
                string[] skillsplit = skills.Text.Split(',');
                // Skills are split on commas, and the first piece containing the word is used. The
                // randomisers join entries with ", ", so such a piece starts with a space, as in "
                // +5 Perception".
                int percept = Array.FindIndex(skillsplit, row => row.Contains("Perception"));
                string percept1 = skillsplit[percept];
                // Splitting that piece on spaces gives an empty first token, then "+5", then
                // "Perception".
                string[] percept2raw = percept1.Split(' ');
                List<string> percept2raw2 = new List<string>();
                percept2raw2.AddRange(percept2raw);
                // Only the exact token "Perception" matches among these removals. Joining what is
                // left gives "+5", and Int32.TryParse accepts a leading plus sign. With no number
                // left, such as "Perception" alone, the bonus is 0.
                percept2raw2.Remove(" ");
                percept2raw2.Remove("+");
                percept2raw2.Remove("Perception");
                string percept3 = string.Join("", percept2raw2.ToArray());
                // TryParse leaves percept2 at 0 when the joined rest is not a single integer; for
                // example, "+5 (expert)" joins to "+5(expert)".
                Int32.TryParse(percept3, out percept2);
            }
            else
            {
                percept2 = 0;
            }
            // Adds 10, the WIS modifier and the skill bonus: a WIS modifier of 1 with "+5
            // Perception" gives 16.
            int perceptionCalc = 10 + Convert.ToInt32(monsternumstat["WIS"] + percept2);


            // Type, both attack damage types and alignment are lower-cased before they reach the
            // page. The name, size and other free text keep their case.
            string monstertype = mtype.Text.ToLower();
            string attack1type1 = attack1type.Text.ToLower();
            string attack2type1 = attack2type.Text.ToLower();
            string alignment = align.Text.ToLower();

            


            // The template is read fresh on each click from the working directory. string.Replace
            // swaps every occurrence of a placeholder, and a placeholder missing from the file is
            // simply left alone.
            string template = File.ReadAllText(@"Template.txt");

            if (multi == false)
            {
                template = template.Replace("{Multiattack}", "");
                // The whole braced sentence has to be matched here, before {monsternamevar} and
                // {atk1namevar} are filled further down. Once those inner names are replaced, this
                // outer pattern no longer matches. Without multiattack both pieces are removed.
                template = template.Replace("{The {monsternamevar} makes two {atk1namevar} attacks.}", "");
            }
            else
            {
                template = template.Replace("{Multiattack}", "Multiattack.");
                // The outer braces are dropped but the two inner placeholders stay, so the final
                // pass fills them with the monster name and attack one's name.
                template = template.Replace("{The {monsternamevar} makes two {atk1namevar} attacks.}", "The {monsternamevar} makes two {atk1namevar} attacks.");
            }





            //other things that require some formatting -------------------------------------------------------
            //saves
            if (savethrow.Text == "")
            {
                // Each optional line has a label placeholder and a value placeholder. An empty box
                // removes both, so no bare label appears. Otherwise the label and the box text go
                // in exactly as typed.
                template = template.Replace("{Saving Throws}", "");
                template = template.Replace("{savesvar}", "");
            }
            else
            {
                template = template.Replace("{Saving Throws}", "Saving Throws");
                template = template.Replace("{savesvar}", savethrow.Text);
            }
            //skills
            if (skills.Text == "")
            {
                // Skills text goes in as typed. The Perception bonus parsed earlier comes from
                // this same text.
                template = template.Replace("{Skills}", "");
                template = template.Replace("{skillsvar}", "");
            }
            else
            {
                template = template.Replace("{Skills}", "Skills");
                template = template.Replace("{skillsvar}", skills.Text);
            }
            //dmg vuln
            if (dmgvuln.Text == "")
            {
                // The three damage lines follow the same rule as saving throws: an empty box drops
                // both the label and the value.
                template = template.Replace("{Damage Vulnerabilities}", "");
                template = template.Replace("{dmgvulnvar}", "");
            }
            else
            {
                template = template.Replace("{Damage Vulnerabilities}", "Damage Vulnerabilities");
                template = template.Replace("{dmgvulnvar}", dmgvuln.Text);
            }
            //dmg resist
            if (dmgresist.Text == "")
            {
                template = template.Replace("{Damage Resistances}", "");
                template = template.Replace("{dmgresistvar}", "");
            }
            else
            {
                template = template.Replace("{Damage Resistances}", "Damage Resistances");
                template = template.Replace("{dmgresistvar}", dmgresist.Text);
            }
            //dmg immune
            if (dmgimmunities.Text == "")
            {
                template = template.Replace("{Damage Immunities}", "");
                template = template.Replace("{dmgimmunevar}", "");
            }
            else
            {
                template = template.Replace("{Damage Immunities}", "Damage Immunities");
                template = template.Replace("{dmgimmunevar}", dmgimmunities.Text);
            }
            //cond resist
            if (condresist.Text == "")
            {
                // Condition resistances and immunities follow the same empty-means-omit rule.
                template = template.Replace("{Condition Resistances}", "");
                template = template.Replace("{condresistvar}", "");
            }
            else
            {
                template = template.Replace("{Condition Resistances}", "Condition Resistances");
                template = template.Replace("{condresistvar}", condresist.Text);
            }
            //cond immune
            if (condimmunities.Text == "")
            {
                template = template.Replace("{Condition Immunities}", "");
                template = template.Replace("{condimmunevar}", "");
            }
            else
            {
                template = template.Replace("{Condition Immunities}", "Condition Immunities");
                template = template.Replace("{condimmunevar}", condimmunities.Text);
            }

            
            //ability 1
            if (ability1name.Text == "")
            {
                // An ability appears only when its name box has text. The name gets a trailing
                // period and the description is inserted unchanged, so a description with no name
                // is dropped.
                template = template.Replace("{ability1namevar}", "");
                template = template.Replace("{ability1textvar}", "");
            }
            else
            {
                template = template.Replace("{ability1namevar}", ability1name.Text + ".");
                template = template.Replace("{ability1textvar}", ability1desc.Text);
            }
            //ability 2
            if (ability2name.Text == "")
            {
                template = template.Replace("{ability2namevar}", "");
                template = template.Replace("{ability2textvar}", "");
            }
            else
            {
                template = template.Replace("{ability2namevar}", ability2name.Text + ".");
                template = template.Replace("{ability2textvar}", ability2desc.Text);
            }

            List<string> statgorder = new List<string>();

            statgorder.Add(statrank1.Text);
            statgorder.Add(statrank2.Text);
            statgorder.Add(statrank3.Text);
            statgorder.Add(statrank4.Text);
            statgorder.Add(statrank5.Text);
            statgorder.Add(statrank6.Text);
            statgorder.Add(statrank7.Text);
            statgorder.Add(statrank8.Text);
            // Removing HP and AC leaves the six ability names in rank order, so sg[0] is the
            // highest-ranked ability and fills {mainstat} in the saving-throw attack text.
            // List.Remove drops only the first match.
            statgorder.Remove("HP");
            statgorder.Remove("AC");
            string[] sg = statgorder.ToArray();

            //attack 1
            if (gattack1.IsSelected)
            {
                // Both attack slots re-read Random Elements.txt and take the comma-separated die
                // sizes from one set line. The pieces must be exactly "6", "8", "10" and "12",
                // with no spaces, for the removals below to match.
                string[] writeLines8 = File.ReadAllLines("Random Elements.txt");
                string dicenum2 = writeLines8[71];
                string[] dicenum0 = dicenum2.Split(',');
                List<string> dicenum3 = new List<string>();
                dicenum3.AddRange(dicenum0);
                int dicenumber = 1;
                // Lower damage limits the dice. Up to 4 removes all four of those sizes, 5–6
                // removes 8 and above, 7–8 removes 10 and 12, 9–10 removes 12, and above 10
                // nothing is removed. The ranges do not overlap, so exactly one branch runs.
                if (dmgatk1a <= 4)
                {
                    dicenum3.Remove("6");
                    dicenum3.Remove("8");
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = 1;
                }
                if (dmgatk1a <= 6 && dmgatk1a > 4)
                {
                    dicenum3.Remove("8");
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 2);
                }
                if (dmgatk1a <= 8 && dmgatk1a > 6)
                {
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 3);
                }
                if (dmgatk1a <= 10 && dmgatk1a > 8)
                {
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 4);
                }
                if (dmgatk1a > 10)
                {
                    dicenumber = rndstat.Next(1, 5);
                }
                // Next excludes its upper bound, so dicenumber is 1 for damage up to 6, 1 or 2 for
                // 7–8, 1 to 3 for 9–10 and 1 to 4 above 10. Subtracting one makes it an index into
                // what is left of the list, so the die comes from the first entries in file order.
                int dicenumber2 = dicenumber - 1;
                double attdie1 = Convert.ToDouble(dicenum3[dicenumber2]);
                // The dice count is how many average rolls fit into the damage, and the remainder,
                // rounded up, becomes a flat bonus. For 24 damage on a d8 (average 4.5):
                // floor(5.33) = 5 dice, and 24 % 4.5 = 1.5 rounds up to 2, giving "5d8 + 2". On a
                // d6 (average 3.5): 6 dice, remainder 3, giving "6d6 + 3".
                double numberofdice = Math.Floor(dmgatk1a / ((attdie1 + 1) / 2));
                double leftoverDmg = Math.Ceiling(dmgatk1a % ((attdie1 + 1) / 2));
                string diceroll;

                // A zero remainder drops the bonus: 9 damage on a d8 gives 9 / 4.5 = 2 dice and
                // "2d8".
                if (leftoverDmg != 0)
                {
                    diceroll = $"{numberofdice}d{attdie1} + {leftoverDmg}";
                }
                else
                {
                    diceroll = $"{numberofdice}d{attdie1}";
                }


                // A blank name removes the whole attack-one slot, even though damage and dice were
                // already computed.
                if (attack1name.Text == "")
                {
                    template = template.Replace("{attack1total}", "");
                }
                else
                {
                    // The save form puts the same box into {savedc} that the hit form puts into
                    // {tohitvar}. The randomisers add 7 to that number when the save box is
                    // checked.
                    if (againstsave1.IsChecked == true)
                    {
                        string attack12 = File.ReadAllText(@"AttackTemp2.txt");
                        attack12 = attack12.Replace("{atknamevar}", attack1name.Text + ".");
                        attack12 = attack12.Replace("{savedc}", tohit1.Text);
                        attack12 = attack12.Replace("{mainstat}", sg[0]);
                        attack12 = attack12.Replace("{rangevar}", range1.Text);
                        // Both the fixed average damage and the dice string go in, so the page
                        // shows the number alongside dice that average close to it.
                        attack12 = attack12.Replace("{atkdmgvar}", Convert.ToString(dmgatk1a));
                        attack12 = attack12.Replace("{atkdicevar}", diceroll);
                        attack12 = attack12.Replace("{atkdmgtypevar}", attack1type1);
                        // Checked means Ranged; anything else, including an indeterminate state,
                        // means Melee.
                        if (attack1mr.IsChecked == true)
                        {
                            attack12 = attack12.Replace("{Melee}", "Ranged");
                        }
                        else
                        {
                            attack12 = attack12.Replace("{Melee}", "Melee");
                        }
                        template = template.Replace("{attack1total}", attack12);

                    }
                    else
                    {
                        string attack10 = File.ReadAllText(@"AttackTemp.txt");
                        attack10 = attack10.Replace("{atknamevar}", attack1name.Text + ".");
                        attack10 = attack10.Replace("{tohitvar}", tohit1.Text);
                        attack10 = attack10.Replace("{rangevar}", range1.Text);
                        attack10 = attack10.Replace("{atkdmgvar}", Convert.ToString(dmgatk1a));
                        attack10 = attack10.Replace("{atkdicevar}", diceroll);
                        attack10 = attack10.Replace("{atkdmgtypevar}", attack1type1);
                        if (attack1mr.IsChecked == true)
                        {
                            attack10 = attack10.Replace("{Melee}", "Ranged");
                        }
                        else
                        {
                            attack10 = attack10.Replace("{Melee}", "Melee");
                        }
                        template = template.Replace("{attack1total}", attack10);
                    }
                    
                }


            }
            else
            {
                // Custom attack from the other tab. The text is read and filled first, then used
                // only if its name box has text.
                string attack13 = File.ReadAllText(@"AttackTemp3.txt");
                attack13 = attack13.Replace("{atknamevar}", attack1name1.Text + ".");
                attack13 = attack13.Replace("{atkdescvar}", atkdesc1.Text);
                if (attack1name1.Text == "")
                {
                    template = template.Replace("{attack1total}", "");
                }
                else
                {
                    template = template.Replace("{attack1total}", attack13);
                    
                }
            }


            

            //attack 2
            if (gattack2.IsSelected)
            {
                // Uses the same dice steps as attack one, driven by attdmg, which is never halved.
                string[] writeLines8 = File.ReadAllLines("Random Elements.txt");
                string dicenum2 = writeLines8[71];
                string[] dicenum0 = dicenum2.Split(',');
                List<string> dicenum3 = new List<string>();
                dicenum3.AddRange(dicenum0);
                int dicenumber = 1;
                if (attdmg <= 4)
                {
                    dicenum3.Remove("6");
                    dicenum3.Remove("8");
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = 1;
                }
                if (attdmg <= 6 && attdmg > 4)
                {
                    dicenum3.Remove("8");
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 2);
                }
                if (attdmg <= 8 && attdmg > 6)
                {
                    dicenum3.Remove("10");
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 3);
                }
                if (attdmg <= 10 && attdmg > 8)
                {
                    dicenum3.Remove("12");
                    dicenumber = rndstat.Next(1, 4);
                }
                if (attdmg > 10)
                {
                    dicenumber = rndstat.Next(1, 5);
                }
                int dicenumber2 = dicenumber - 1;
                double attdie1 = Convert.ToDouble(dicenum3[dicenumber2]);
                double numberofdice = Math.Floor(attdmg / ((attdie1 + 1) / 2));
                double leftoverDmg = Math.Ceiling(attdmg % ((attdie1 + 1) / 2));
                string diceroll;

                if (leftoverDmg != 0)
                {
                    diceroll = $"{numberofdice}d{attdie1} + {leftoverDmg}";
                }
                else
                {
                    diceroll = $"{numberofdice}d{attdie1}";
                }


                if (attack2name.Text == "")
                {
                    template = template.Replace("{attack2total}", "");
                }
                else
                {
                    if (againstsave2.IsChecked == true)
                    {
                        string attack12 = File.ReadAllText(@"AttackTemp2.txt");
                        attack12 = attack12.Replace("{atknamevar}", attack2name.Text + ".");
                        attack12 = attack12.Replace("{savedc}", tohit2.Text);
                        attack12 = attack12.Replace("{mainstat}", sg[0]);
                        attack12 = attack12.Replace("{rangevar}", range2.Text);
                        attack12 = attack12.Replace("{atkdmgvar}", Convert.ToString(attdmg));
                        attack12 = attack12.Replace("{atkdicevar}", diceroll);
                        attack12 = attack12.Replace("{atkdmgtypevar}", attack2type1);
                        if (attack2mr.IsChecked == true)
                        {
                            attack12 = attack12.Replace("{Melee}", "Ranged");
                        }
                        else
                        {
                            attack12 = attack12.Replace("{Melee}", "Melee");
                        }
                        
                        template = template.Replace("{attack2total}", attack12);

                    }
                    else
                    {
                        string attack10 = File.ReadAllText(@"AttackTemp.txt");
                        attack10 = attack10.Replace("{atknamevar}", attack2name.Text + ".");
                        attack10 = attack10.Replace("{tohitvar}", tohit2.Text);
                        attack10 = attack10.Replace("{rangevar}", range2.Text);
                        attack10 = attack10.Replace("{atkdmgvar}", Convert.ToString(attdmg));
                        attack10 = attack10.Replace("{atkdicevar}", diceroll);
                        attack10 = attack10.Replace("{atkdmgtypevar}", attack2type1);
                        if (attack2mr.IsChecked == true)
                        {
                            attack10 = attack10.Replace("{Melee}", "Ranged");
                        }
                        else
                        {
                            attack10 = attack10.Replace("{Melee}", "Melee");
                        }
                        
                        template = template.Replace("{attack2total}", attack10);
                    }
                    
                }
            }
            else
            {
                // The custom second attack uses its own name and description boxes in the same
                // way.
                string attack13 = File.ReadAllText(@"AttackTemp3.txt");
                attack13 = attack13.Replace("{atknamevar}", attack2name1.Text + ".");
                attack13 = attack13.Replace("{atkdescvar}", atkdesc2.Text);
                if (attack2name1.Text == "")
                {
                    template = template.Replace("{attack2total}", "");
                }
                else
                {
                    template = template.Replace("{attack2total}", attack13);
                }
            }
            




            //finally replace all text
            string monsterSenses = "";
            // A non-empty senses list gets a trailing ", " so it runs on into whatever follows
            // {sensesvar}. An empty box adds nothing, so no lone comma appears.
            if (senses.Text != "")
                monsterSenses = $"{senses.Text}, ";

            template = template.Replace("{sensesvar}", monsterSenses);

            // The rating text is read as a double and handed to Fraction, and its string form
            // fills {crvar}.
            string crfraction = new Mehroz.Fraction(Convert.ToDouble(chall.Text)).ToString();
            template = template.Replace("{crvar}", crfraction);
            // These replacements run after the attack and multiattack text is in place, so
            // placeholders those pieces brought in, such as {monsternamevar}, are filled here too.
            template = template.Replace("{monsternamevar}", mname.Text);
            template = template.Replace("{monstersizevar}", msize.Text);
            template = template.Replace("{monstertypevar}", monstertype);
            template = template.Replace("{alignmentvar}", alignment);
            // "HP" now holds hit points, while the six abilities and AC are the raw scores, not
            // modifiers.
            template = template.Replace("{acvar}", Convert.ToString(monstersstats["AC"]));
            template = template.Replace("{hpvar}", Convert.ToString(monstersstats["HP"]));
            // "ft" is appended directly, with no space.
            template = template.Replace("{speedvar}", speed.Text + "ft");
            template = template.Replace("{chavar}", Convert.ToString(monstersstats["CHA"]));
            template = template.Replace("{convar}", Convert.ToString(monstersstats["CON"]));
            template = template.Replace("{dexvar}", Convert.ToString(monstersstats["DEX"]));
            template = template.Replace("{intvar}", Convert.ToString(monstersstats["INT"]));
            template = template.Replace("{strvar}", Convert.ToString(monstersstats["STR"]));
            template = template.Replace("{wisvar}", Convert.ToString(monstersstats["WIS"]));
            template = template.Replace("{perceptionvar}", Convert.ToString(perceptionCalc));
            template = template.Replace("{langvar}", languages.Text);


            // Always taken from attack1name, the generated tab's box, whichever tab is selected.
            // It only appears where the multiattack sentence left this placeholder.
            template = template.Replace("{atk1namevar}", attack1name.Text);

            //error stuff
            if (defaultsize || defaultcr || defaultranktext || defaultstatbool)
            {
                // Any default flag pulls in Error Message.txt with the labels joined, as in
                // "Challenge Rating, Stat Rankings". With no defaults the placeholder is simply
                // removed.
                string presenterrors = string.Join(", ", PresentErrors.ToArray());
                string errormessages = File.ReadAllText(@"Error Message.txt");
                errormessages = errormessages.Replace("{presenterrors}", presenterrors);
                template = template.Replace("{error messages}", errormessages);
            }
            else
            {
                template = template.Replace("{error messages}", "");
            }

            //Write statblock to file and open in browser
            File.WriteAllText(@"Template.html", template);
            // The page in the working directory is overwritten on every run and then handed to
            // Process.Start by path to be opened.
            Process.Start(@"Template.html");
        }

        /// <summary>
        /// Overwrites every field with random picks, including the rating and the stat ranking, so
        /// earlier input is lost. It reads Random Elements.txt once and uses one Random for every
        /// draw. Each list comes from one set line of the file, split on commas without trimming,
        /// so any spaces in the file end up in the boxes.
        /// </summary>
        private void Randomise_Click(object sender, RoutedEventArgs e)
        {
            string[] writeLines = File.ReadAllLines("Random Elements.txt");
            Random rnd = new Random();
            string adjectives = writeLines[1];
            string[] adj1 = adjectives.Split(',');
            int adj2 = adj1.Length;
            string nouns = writeLines[2];
            string[] noun1 = nouns.Split(',');
            int noun2 = noun1.Length;

            int adj3 = rnd.Next(0,adj2);
            int noun3 = rnd.Next(0, noun2);
            string adj4 = adj1[adj3];
            string noun4 = noun1[noun3].ToLower();
            // The adjective and the lower-cased noun are joined with no space. adj4 is kept and
            // reused for attack one's name.
            string combination = adj4 + noun4;

            mname.Text = combination;


            string sizes = writeLines[5];
            string[] sizes1 = sizes.Split(',');
            int sizes2 = sizes1.Length;
            int sizes3 = rnd.Next(0, sizes2);
            string sizes4 = sizes1[sizes3];
            msize.Text = sizes4;

            string types = writeLines[8];
            string[] types1 = types.Split(',');
            int types2 = types1.Length;
            int types3 = rnd.Next(0, types2);
            string types4 = types1[types3];
            mtype.Text = types4;


            string aligns = writeLines[11];
            string[] aligns1 = aligns.Split(',');
            int aligns2 = aligns1.Length;
            int aligns3 = rnd.Next(0, aligns2);
            string aligns4 = aligns1[aligns3];
            align.Text = aligns4;



            // Next(0, 30) gives a whole rating from 0 to 29, which the steps below parse as an
            // int.
            int num4 = rnd.Next(0, 30);
            chall.Text = Convert.ToString(num4);


            string speeds = writeLines[14];
            string[] speeds1 = speeds.Split(',');
            int speeds2 = speeds1.Length;
            int speeds3 = rnd.Next(0, speeds2);
            string speeds4 = speeds1[speeds3];
            speed.Text = speeds4;





            //all the long stuff
            string statsave1 = writeLines[65];
            // A random entry from a line of numbers is parsed as how many saving throws to pick.
            // The same line supplies the counts for skills and for the damage and condition lists.
            // Each loop removes one entry per pass, so a count must not exceed the number of
            // entries it draws from.
            string[] statsave2 = statsave1.Split(',');
            int statsave3 = statsave2.Length;
            int statsave4 = rnd.Next(0, statsave3);
            int statsave5 = Convert.ToInt32(statsave2[statsave4]);

            string statsave6 = writeLines[17];
            string[] statsave7 = statsave6.Split(',');
            int statsave8 = statsave7.Length;
            List<string> statsave9 = new List<string>();
            statsave9.AddRange(statsave7);
            List<string> statsave10 = new List<string>();
            int intInside2 = 0;
            // Draws without replacement: the index comes from Next(0, entries left), and the
            // picked entry is removed, so no save repeats. Each gets a bonus from Next(1, rating +
            // 1), which is 1 to the rating. Rating 0 gives Next(1, 1), which returns 1, so the
            // text reads "+1 " followed by the entry.
            for (int i = 0; i < statsave5; i++)
            {
                // Parsing the text straight as an int works here because this method has just
                // written a whole number into the box.
                double pbplusmod = rnd.Next(1, (Convert.ToInt32(chall.Text) + 1));
                int statsave11 = rnd.Next(0, statsave8 - intInside2);
                statsave10.Add($"+{Convert.ToString(pbplusmod)} {statsave9[statsave11]}");
                // Each removal shrinks the list by one in step with intInside2, so the next upper
                // bound equals the current list size.
                statsave9.Remove(statsave9[statsave11]);
                intInside2++;
            }
            string savethrow1 = string.Join(", ", statsave10.ToArray());
            savethrow.Text = savethrow1;

            string skill0 = writeLines[65];
            string[] skill1 = skill0.Split(',');
            int skill2 = skill1.Length;
            int skill3 = rnd.Next(0, skill2);
            int skill4 = Convert.ToInt32(skill1[skill3]);

            string skill5 = writeLines[20];
            string[] skill6 = skill5.Split(',');
            int skill7 = skill6.Length;
            List<string> skill8 = new List<string>();
            skill8.AddRange(skill6);
            List<string> skill9 = new List<string>();
            int intInside4 = 0;
            for (int i = 0; i < skill4; i++)
            {
                double pbplusmod = rnd.Next(1, (Convert.ToInt32(chall.Text) + 1));
                int skill10 = rnd.Next(0, skill7 - intInside4);
                skill9.Add($"+{Convert.ToString(pbplusmod)} {skill8[skill10]}");
                skill8.Remove(skill8[skill10]);
                intInside4++;
            }
            // Entries are joined with ", ", which is the layout CREATE_Click's Perception parsing
            // splits apart again.
            string skill11 = string.Join(", ", skill9.ToArray());
            skills.Text = skill11;

            string sense0 = writeLines[68];
            string[] sense1 = sense0.Split(',');
            int sense2 = sense1.Length;
            int sense3 = rnd.Next(0, sense2);
            // Senses carry no bonus. They are picked the same way, with the count drawn from a
            // different line of numbers.
            int sense4 = Convert.ToInt32(sense1[sense3]);

            string sense5 = writeLines[23];
            string[] sense6 = sense5.Split(',');
            int sense7 = sense6.Length;
            List<string> sense8 = new List<string>();
            sense8.AddRange(sense6);
            List<string> sense9 = new List<string>();
            int intInside6 = 0;
            for (int i = 0; i < sense4; i++)
            {
                int sense10 = rnd.Next(0, sense7 - intInside6);
                sense9.Add(sense8[sense10]);
                // Removing by the picked value rather than by index gives the same result unless
                // the line repeats a value; in that case the first copy goes.
                sense8.Remove(sense9[i]);
                intInside6++;
            }
            string sense11 = string.Join(", ", sense9.ToArray());
            senses.Text = sense11;

            string language0 = writeLines[62];
            string[] language1 = language0.Split(',');
            int language2 = language1.Length;
            int language3 = rnd.Next(0, language2);
            // Languages take their count from yet another line of numbers and have no bonus.
            int language4 = Convert.ToInt32(language1[language3]);

            string language5 = writeLines[26];
            string[] language6 = language5.Split(',');
            int language7 = language6.Length;
            List<string> language8 = new List<string>();
            language8.AddRange(language6);
            List<string> language9 = new List<string>();
            int intInside8 = 0;
            for (int i = 0; i < language4; i++)
            {
                int language10 = rnd.Next(0, language7 - intInside8);
                language9.Add(language8[language10]);
                language8.Remove(language9[i]);
                intInside8++;
            }
            string language11 = string.Join(", ", language9.ToArray());
            languages.Text = language11;

            string dmgv0 = writeLines[65];
            string[] dmgv1 = dmgv0.Split(',');
            int dmgv2 = dmgv1.Length;
            int dmgv3 = rnd.Next(0, dmgv2);
            int dmgv4 = Convert.ToInt32(dmgv1[dmgv3]);

            string dmgv5 = writeLines[29];
            string[] dmgv6 = dmgv5.Split(',');
            int dmgv7 = dmgv6.Length;
            List<string> dmgv8 = new List<string>();
            dmgv8.AddRange(dmgv6);
            List<string> dmgv9 = new List<string>();
            int intInside10 = 0;
            for (int i = 0; i < dmgv4; i++)
            {
                int dmgv10 = rnd.Next(0, dmgv7 - intInside10);
                dmgv9.Add(dmgv8[dmgv10]);
                dmgv8.Remove(dmgv9[i]);
                intInside10++;
            }
            string dmgv11 = string.Join(", ", dmgv9.ToArray());
            dmgvuln.Text = dmgv11;

            string dmgr0 = writeLines[65];
            string[] dmgr1 = dmgr0.Split(',');
            int dmgr2 = dmgr1.Length;
            int dmgr3 = rnd.Next(0, dmgr2);
            int dmgr4 = Convert.ToInt32(dmgr1[dmgr3]);

            // Vulnerabilities, resistances and immunities each draw from a fresh copy of the same
            // line, so one entry can appear in more than one of the three lists.
            string dmgr5 = writeLines[29];
            string[] dmgr6 = dmgr5.Split(',');
            int dmgr7 = dmgr6.Length;
            List<string> dmgr8 = new List<string>();
            dmgr8.AddRange(dmgr6);
            List<string> dmgr9 = new List<string>();
            int intInside12 = 0;
            for (int i = 0; i < dmgr4; i++)
            {
                int dmgr10 = rnd.Next(0, dmgr7 - intInside12);
                dmgr9.Add(dmgr8[dmgr10]);
                dmgr8.Remove(dmgr9[i]);
                intInside12++;
            }
            string dmgr11 = string.Join(", ", dmgr9.ToArray());
            dmgresist.Text = dmgr11;

            string dmgi0 = writeLines[65];
            string[] dmgi1 = dmgi0.Split(',');
            int dmgi2 = dmgi1.Length;
            int dmgi3 = rnd.Next(0, dmgi2);
            int dmgi4 = Convert.ToInt32(dmgi1[dmgi3]);

            string dmgi5 = writeLines[29];
            string[] dmgi6 = dmgi5.Split(',');
            int dmgi7 = dmgi6.Length;
            List<string> dmgi8 = new List<string>();
            dmgi8.AddRange(dmgi6);
            List<string> dmgi9 = new List<string>();
            int intInside14 = 0;
            for (int i = 0; i < dmgi4; i++)
            {
                int dmgi10 = rnd.Next(0, dmgi7 - intInside14);
                dmgi9.Add(dmgi8[dmgi10]);
                dmgi8.Remove(dmgi9[i]);
                intInside14++;
            }
            string dmgi11 = string.Join(", ", dmgi9.ToArray());
            dmgimmunities.Text = dmgi11;

            string condr0 = writeLines[65];
            string[] condr1 = condr0.Split(',');
            int condr2 = condr1.Length;
            int condr3 = rnd.Next(0, condr2);
            int condr4 = Convert.ToInt32(condr1[condr3]);

            // Condition resistances and immunities share another line in the same way.
            string condr5 = writeLines[38];
            string[] condr6 = condr5.Split(',');
            int condr7 = condr6.Length;
            List<string> condr8 = new List<string>();
            condr8.AddRange(condr6);
            List<string> condr9 = new List<string>();
            int intInside16 = 0;
            for (int i = 0; i < condr4; i++)
            {
                int condr10 = rnd.Next(0, condr7 - intInside16);
                condr9.Add(condr8[condr10]);
                condr8.Remove(condr9[i]);
                intInside16++;
            }
            string condr11 = string.Join(", ", condr9.ToArray());
            condresist.Text = condr11;

            string condi0 = writeLines[65];
            string[] condi1 = condi0.Split(',');
            int condi2 = condi1.Length;
            int condi3 = rnd.Next(0, condi2);
            int condi4 = Convert.ToInt32(condi1[condi3]);

            string condi5 = writeLines[38];
            string[] condi6 = condi5.Split(',');
            int condi7 = condi6.Length;
            List<string> condi8 = new List<string>();
            condi8.AddRange(condi6);
            List<string> condi9 = new List<string>();
            int intInside18 = 0;
            for (int i = 0; i < condi4; i++)
            {
                int condi10 = rnd.Next(0, condi7 - intInside18);
                condi9.Add(condi8[condi10]);
                condi8.Remove(condi9[i]);
                intInside18++;
            }
            string condi11 = string.Join(", ", condi9.ToArray());
            condimmunities.Text = condi11;



            // Shuffles the eight names into the rank boxes by drawing without replacement, with
            // Next(0, n) as n falls from 8 to 2; the last name left goes to box eight. Every order
            // is equally likely, and the set always passes CREATE_Click's ranking check.
            List<string> statrank = new List<string>();
            statrank.Add("HP");
            statrank.Add("AC");
            statrank.Add("STR");
            statrank.Add("DEX");
            statrank.Add("CON");
            statrank.Add("INT");
            statrank.Add("WIS");
            statrank.Add("CHA");

            int statrank1a = rnd.Next(0, 8);
            statrank1.Text = statrank[statrank1a];
            statrank.Remove(statrank1.Text);

            int statrank2a = rnd.Next(0, 7);
            statrank2.Text = statrank[statrank2a];
            statrank.Remove(statrank2.Text);

            int statrank3a = rnd.Next(0, 6);
            statrank3.Text = statrank[statrank3a];
            statrank.Remove(statrank3.Text);

            int statrank4a = rnd.Next(0, 5);
            statrank4.Text = statrank[statrank4a];
            statrank.Remove(statrank4.Text);

            int statrank5a = rnd.Next(0, 4);
            statrank5.Text = statrank[statrank5a];
            statrank.Remove(statrank5.Text);

            int statrank6a = rnd.Next(0, 3);
            statrank6.Text = statrank[statrank6a];
            statrank.Remove(statrank6.Text);

            int statrank7a = rnd.Next(0, 2);
            statrank7.Text = statrank[statrank7a];
            statrank.Remove(statrank7.Text);

            statrank8.Text = statrank[0];
            statrank.Remove(statrank8.Text);

            // Gives a variability from 0 to 9, since Next excludes 10. CREATE_Click also accepts
            // 10 when it is typed by hand.
            int statstat = rnd.Next(0, 10);
            stat.Text = Convert.ToString(statstat);

            string weap0 = writeLines[50];
            string[] weap1 = weap0.Split(',');
            int weap2 = weap1.Length;
            int weap3 = rnd.Next(0, weap2);
            string weap4 = weap1[weap3];
            // Attack one reuses the monster's adjective, joined to the weapon name with no space.
            string weap5 = adj4 + weap4;
            attack1name.Text = weap5;

            string weaptypez = writeLines[53];
            string[] weaptypez1 = weaptypez.Split(',');
            int weaptypez2 = weaptypez1.Length;
            int weaptypez3 = rnd.Next(0, weaptypez2);
            string weaptypez4 = weaptypez1[weaptypez3];
            attack1type.Text = weaptypez4;

            // Next(-50, 50) returns −50 to 49, so the test is true 50 times in 100. Each box is
            // toggled with probability one half, which leaves it checked or unchecked with equal
            // chance whatever it was before.
            int multi3 = rnd.Next(-50, 50);
            if (multi3 < 0)
            {
                attack1multi.IsChecked = !attack1multi.IsChecked;
            }

            int savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave1.IsChecked = !againstsave1.IsChecked;
            }

            // The same cubic the guess buttons use. For rating 5: 0.175 − 1.2125 + 4.8965 + 2.8186
            // = 6.68. The bounds are 6.68×0.8 = 5.34, rounded to 5, and 6.68×1.2 = 8.01, rounded
            // to 8, so Next gives 5 to 7. Rating 0 gives bounds 2 and 3, and so a roll of 2.
            double difficultvalue = (0.0014 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) - (0.0485 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) + (0.9793 * Convert.ToDouble(chall.Text)) + 2.8186;
            int diffvalluez1 = Convert.ToInt32(difficultvalue*0.8);
            int diffvalluez2 = Convert.ToInt32(difficultvalue*1.2);

            int tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit1.Text = Convert.ToString(tohitrng);
            // A roll of 0 leaves the box blank, but the save check below still writes the roll
            // plus 7.
            if (tohitrng == 0)
            {
                tohit1.Text = "";
            }
            // With the save box checked, the number shown is the roll plus 7, so 6 becomes 13.
            // CREATE_Click puts this into {savedc}.
            if (againstsave1.IsChecked == true)
            {
                tohit1.Text = Convert.ToString(tohitrng + 7);
            }

            int melee1 = rnd.Next(-50, 50);
            if (melee1 < 0)
            {
                attack1mr.IsChecked = !attack1mr.IsChecked;
            }
            
            // The range text follows the box's final state: checked draws from the ranged line,
            // unchecked from the melee line.
            if (attack1mr.IsChecked == true)
            {
                string getranged1 = writeLines[59];
                string[] getranged2 = getranged1.Split(',');
                int getranged3 = getranged2.Length;
                int getranged4 = rnd.Next(0, getranged3);
                string getranged5 = getranged2[getranged4];
                range1.Text = getranged5;
            }
            else
            {
                string getmelee1 = writeLines[56];
                string[] getmelee2 = getmelee1.Split(',');
                int getmelee3 = getmelee2.Length;
                int getmelee4 = rnd.Next(0, getmelee3);
                string getmelee5 = getmelee2[getmelee4];
                range1.Text = getmelee5;
            }


            string weap00 = writeLines[50];
            string[] weap01 = weap00.Split(',');
            int weap02 = weap01.Length;
            int weap03 = rnd.Next(0, weap02);
            string weap04 = weap01[weap03];
            // Attack two gets its own adjective from the same list, so its name can differ from
            // the monster's.
            int adj5 = rnd.Next(0, adj2);
            string adj6 = adj1[adj5];
            string weap05 = adj6 + weap04;
            attack2name.Text = weap05;

            string weaptypez00 = writeLines[53];
            string[] weaptypez01 = weaptypez00.Split(',');
            int weaptypez02 = weaptypez01.Length;
            int weaptypez03 = rnd.Next(0, weaptypez02);
            string weaptypez04 = weaptypez01[weaptypez03];
            attack2type.Text = weaptypez04;

            // Attack two has no multiattack toggle; only its save and melee/ranged boxes are
            // flipped.
            savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave2.IsChecked = !againstsave2.IsChecked;
            }

            // Reuses attack one's bounds with a fresh roll.
            tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit2.Text = Convert.ToString(tohitrng);
            if (tohitrng == 0)
            {
                tohit2.Text = "";
            }
            if (againstsave2.IsChecked == true)
            {
                tohit2.Text = Convert.ToString(tohitrng + 7);
            }

            melee1 = rnd.Next(-50, 50);
            if (melee1 < 0)
            {
                attack2mr.IsChecked = !attack2mr.IsChecked;
            }
            if (attack2mr.IsChecked == true)
            {
                string getranged1 = writeLines[59];
                string[] getranged2 = getranged1.Split(',');
                int getranged3 = getranged2.Length;
                int getranged4 = rnd.Next(0, getranged3);
                string getranged5 = getranged2[getranged4];
                range2.Text = getranged5;
            }
            else
            {
                string getmelee1 = writeLines[56];
                string[] getmelee2 = getmelee1.Split(',');
                int getmelee3 = getmelee2.Length;
                int getmelee4 = rnd.Next(0, getmelee3);
                string getmelee5 = getmelee2[getmelee4];
                range2.Text = getmelee5;
            }
        }

        /// <summary>
        /// Rolls only attack one's number from the rating, using the same bounds as the randomisers
        /// (5 to 7 at rating 5), plus 7 when its save box is checked. A roll of 0 is written as 0.
        /// </summary>
        private void Guess1_Click(object sender, RoutedEventArgs e)
        {
            // Fractional ratings are accepted. With 0.5 the cubic gives 0.0002 − 0.0121 + 0.4897 +
            // 2.8186 ≈ 3.30, the bounds are 2.64, rounded to 3, and 3.96, rounded to 4, and the
            // roll is 3.
            if (chall.Text == "" || Decimal.TryParse(chall.Text, out _) == false || Convert.ToDecimal(chall.Text) < 0)
            {
                MessageBox.Show("Challenge Rating required to guess bonus to hit.");
                return;
            }
            Random rnd = new Random();
            double difficultvalue = (0.0014 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) - (0.0485 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) + (0.9793 * Convert.ToDouble(chall.Text)) + 2.8186;
            int diffvalluez1 = Convert.ToInt32(difficultvalue * 0.8);
            int diffvalluez2 = Convert.ToInt32(difficultvalue * 1.2);

            int tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit1.Text = Convert.ToString(tohitrng);
            if (againstsave1.IsChecked == true)
            {
                tohit1.Text = Convert.ToString(tohitrng + 7);
            }
        }

        /// <summary>
        /// Same as Guess1_Click, but for attack two's number and its save box.
        /// </summary>
        private void Guess2_Click(object sender, RoutedEventArgs e)
        {
            if (chall.Text == "" || Decimal.TryParse(chall.Text, out _) == false || Convert.ToDecimal(chall.Text) < 0)
            {
                MessageBox.Show("Challenge Rating required to guess bonus to hit.");
                return;
            }
            Random rnd = new Random();
            double difficultvalue = (0.0014 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) - (0.0485 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) + (0.9793 * Convert.ToDouble(chall.Text)) + 2.8186;
            int diffvalluez1 = Convert.ToInt32(difficultvalue * 0.8);
            int diffvalluez2 = Convert.ToInt32(difficultvalue * 1.2);

            int tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit2.Text = Convert.ToString(tohitrng);
            if (againstsave2.IsChecked == true)
            {
                tohit2.Text = Convert.ToString(tohitrng + 7);
            }
        }

        /// <summary>
        /// Makes the same draws as Randomise_Click, except that the rating is kept and checked
        /// first. It must parse and lie from 0 to 45 inclusive, the range CREATE_Click accepts.
        /// Everything else is overwritten.
        /// </summary>
        private void RandomisewCR_Click(object sender, RoutedEventArgs e)
        {
            // The || chain stops at the first true test, so the Convert.ToDecimal calls run only
            // on text that has already parsed.
            if (chall.Text == "" || double.TryParse(chall.Text, out _) == false || Convert.ToDecimal(chall.Text) < 0 || Convert.ToDecimal(chall.Text) > 45)
            {
                MessageBox.Show("Set challenge rating between 0 and 45");
                return;
            }

            string[] writeLines = File.ReadAllLines("Random Elements.txt");
            Random rnd = new Random();
            string adjectives = writeLines[1];
            string[] adj1 = adjectives.Split(',');
            int adj2 = adj1.Length;
            string nouns = writeLines[2];
            string[] noun1 = nouns.Split(',');
            int noun2 = noun1.Length;

            int adj3 = rnd.Next(0, adj2);
            int noun3 = rnd.Next(0, noun2);
            string adj4 = adj1[adj3];
            string noun4 = noun1[noun3].ToLower();
            string combination = adj4 + noun4;

            mname.Text = combination;


            string sizes = writeLines[5];
            string[] sizes1 = sizes.Split(',');
            int sizes2 = sizes1.Length;
            int sizes3 = rnd.Next(0, sizes2);
            string sizes4 = sizes1[sizes3];
            msize.Text = sizes4;

            string types = writeLines[8];
            string[] types1 = types.Split(',');
            int types2 = types1.Length;
            int types3 = rnd.Next(0, types2);
            string types4 = types1[types3];
            mtype.Text = types4;


            string aligns = writeLines[11];
            string[] aligns1 = aligns.Split(',');
            int aligns2 = aligns1.Length;
            int aligns3 = rnd.Next(0, aligns2);
            string aligns4 = aligns1[aligns3];
            align.Text = aligns4;



            string speeds = writeLines[14];
            string[] speeds1 = speeds.Split(',');
            int speeds2 = speeds1.Length;
            int speeds3 = rnd.Next(0, speeds2);
            string speeds4 = speeds1[speeds3];
            speed.Text = speeds4;





            //all the long stuff
            string statsave1 = writeLines[65];
            string[] statsave2 = statsave1.Split(',');
            int statsave3 = statsave2.Length;
            int statsave4 = rnd.Next(0, statsave3);
            int statsave5 = Convert.ToInt32(statsave2[statsave4]);

            string statsave6 = writeLines[17];
            string[] statsave7 = statsave6.Split(',');
            int statsave8 = statsave7.Length;
            List<string> statsave9 = new List<string>();
            statsave9.AddRange(statsave7);
            List<string> statsave10 = new List<string>();
            int intInside2 = 0;
            for (int i = 0; i < statsave5; i++)
            {
                // The kept rating may be fractional, so it goes through decimal, and
                // Convert.ToInt32 rounds halves to even. 0.5 + 1 = 1.5 rounds to 2, so Next(1, 2)
                // returns 1. 2.5 + 1 = 3.5 rounds to 4, giving 1 to 3. Parsing "0.5" directly as
                // an int would throw.
                double pbplusmod = rnd.Next(1, Convert.ToInt32(Convert.ToDecimal(chall.Text) + 1));
                int statsave11 = rnd.Next(0, statsave8 - intInside2);
                statsave10.Add($"+{Convert.ToString(pbplusmod)} {statsave9[statsave11]}");
                statsave9.Remove(statsave9[statsave11]);
                intInside2++;
            }
            string savethrow1 = string.Join(", ", statsave10.ToArray());
            savethrow.Text = savethrow1;

            string skill0 = writeLines[65];
            string[] skill1 = skill0.Split(',');
            int skill2 = skill1.Length;
            int skill3 = rnd.Next(0, skill2);
            int skill4 = Convert.ToInt32(skill1[skill3]);

            string skill5 = writeLines[20];
            string[] skill6 = skill5.Split(',');
            int skill7 = skill6.Length;
            List<string> skill8 = new List<string>();
            skill8.AddRange(skill6);
            List<string> skill9 = new List<string>();
            int intInside4 = 0;
            for (int i = 0; i < skill4; i++)
            {
                double pbplusmod = rnd.Next(1, Convert.ToInt32(Convert.ToDecimal(chall.Text) + 1));
                int skill10 = rnd.Next(0, skill7 - intInside4);
                skill9.Add($"+{Convert.ToString(pbplusmod)} {skill8[skill10]}");
                skill8.Remove(skill8[skill10]);
                intInside4++;
            }
            string skill11 = string.Join(", ", skill9.ToArray());
            skills.Text = skill11;

            string sense0 = writeLines[68];
            string[] sense1 = sense0.Split(',');
            int sense2 = sense1.Length;
            int sense3 = rnd.Next(0, sense2);
            int sense4 = Convert.ToInt32(sense1[sense3]);

            string sense5 = writeLines[23];
            string[] sense6 = sense5.Split(',');
            int sense7 = sense6.Length;
            List<string> sense8 = new List<string>();
            sense8.AddRange(sense6);
            List<string> sense9 = new List<string>();
            int intInside6 = 0;
            for (int i = 0; i < sense4; i++)
            {
                int sense10 = rnd.Next(0, sense7 - intInside6);
                sense9.Add(sense8[sense10]);
                sense8.Remove(sense9[i]);
                intInside6++;
            }
            string sense11 = string.Join(", ", sense9.ToArray());
            senses.Text = sense11;

            string language0 = writeLines[62];
            string[] language1 = language0.Split(',');
            int language2 = language1.Length;
            int language3 = rnd.Next(0, language2);
            int language4 = Convert.ToInt32(language1[language3]);

            string language5 = writeLines[26];
            string[] language6 = language5.Split(',');
            int language7 = language6.Length;
            List<string> language8 = new List<string>();
            language8.AddRange(language6);
            List<string> language9 = new List<string>();
            int intInside8 = 0;
            for (int i = 0; i < language4; i++)
            {
                int language10 = rnd.Next(0, language7 - intInside8);
                language9.Add(language8[language10]);
                language8.Remove(language9[i]);
                intInside8++;
            }
            string language11 = string.Join(", ", language9.ToArray());
            languages.Text = language11;

            string dmgv0 = writeLines[65];
            string[] dmgv1 = dmgv0.Split(',');
            int dmgv2 = dmgv1.Length;
            int dmgv3 = rnd.Next(0, dmgv2);
            int dmgv4 = Convert.ToInt32(dmgv1[dmgv3]);

            string dmgv5 = writeLines[29];
            string[] dmgv6 = dmgv5.Split(',');
            int dmgv7 = dmgv6.Length;
            List<string> dmgv8 = new List<string>();
            dmgv8.AddRange(dmgv6);
            List<string> dmgv9 = new List<string>();
            int intInside10 = 0;
            for (int i = 0; i < dmgv4; i++)
            {
                int dmgv10 = rnd.Next(0, dmgv7 - intInside10);
                dmgv9.Add(dmgv8[dmgv10]);
                dmgv8.Remove(dmgv9[i]);
                intInside10++;
            }
            string dmgv11 = string.Join(", ", dmgv9.ToArray());
            dmgvuln.Text = dmgv11;

            string dmgr0 = writeLines[65];
            string[] dmgr1 = dmgr0.Split(',');
            int dmgr2 = dmgr1.Length;
            int dmgr3 = rnd.Next(0, dmgr2);
            int dmgr4 = Convert.ToInt32(dmgr1[dmgr3]);

            string dmgr5 = writeLines[29];
            string[] dmgr6 = dmgr5.Split(',');
            int dmgr7 = dmgr6.Length;
            List<string> dmgr8 = new List<string>();
            dmgr8.AddRange(dmgr6);
            List<string> dmgr9 = new List<string>();
            int intInside12 = 0;
            for (int i = 0; i < dmgr4; i++)
            {
                int dmgr10 = rnd.Next(0, dmgr7 - intInside12);
                dmgr9.Add(dmgr8[dmgr10]);
                dmgr8.Remove(dmgr9[i]);
                intInside12++;
            }
            string dmgr11 = string.Join(", ", dmgr9.ToArray());
            dmgresist.Text = dmgr11;

            string dmgi0 = writeLines[65];
            string[] dmgi1 = dmgi0.Split(',');
            int dmgi2 = dmgi1.Length;
            int dmgi3 = rnd.Next(0, dmgi2);
            int dmgi4 = Convert.ToInt32(dmgi1[dmgi3]);

            string dmgi5 = writeLines[29];
            string[] dmgi6 = dmgi5.Split(',');
            int dmgi7 = dmgi6.Length;
            List<string> dmgi8 = new List<string>();
            dmgi8.AddRange(dmgi6);
            List<string> dmgi9 = new List<string>();
            int intInside14 = 0;
            for (int i = 0; i < dmgi4; i++)
            {
                int dmgi10 = rnd.Next(0, dmgi7 - intInside14);
                dmgi9.Add(dmgi8[dmgi10]);
                dmgi8.Remove(dmgi9[i]);
                intInside14++;
            }
            string dmgi11 = string.Join(", ", dmgi9.ToArray());
            dmgimmunities.Text = dmgi11;

            string condr0 = writeLines[65];
            string[] condr1 = condr0.Split(',');
            int condr2 = condr1.Length;
            int condr3 = rnd.Next(0, condr2);
            int condr4 = Convert.ToInt32(condr1[condr3]);

            string condr5 = writeLines[38];
            string[] condr6 = condr5.Split(',');
            int condr7 = condr6.Length;
            List<string> condr8 = new List<string>();
            condr8.AddRange(condr6);
            List<string> condr9 = new List<string>();
            int intInside16 = 0;
            for (int i = 0; i < condr4; i++)
            {
                int condr10 = rnd.Next(0, condr7 - intInside16);
                condr9.Add(condr8[condr10]);
                condr8.Remove(condr9[i]);
                intInside16++;
            }
            string condr11 = string.Join(", ", condr9.ToArray());
            condresist.Text = condr11;

            string condi0 = writeLines[65];
            string[] condi1 = condi0.Split(',');
            int condi2 = condi1.Length;
            int condi3 = rnd.Next(0, condi2);
            int condi4 = Convert.ToInt32(condi1[condi3]);

            string condi5 = writeLines[38];
            string[] condi6 = condi5.Split(',');
            int condi7 = condi6.Length;
            List<string> condi8 = new List<string>();
            condi8.AddRange(condi6);
            List<string> condi9 = new List<string>();
            int intInside18 = 0;
            for (int i = 0; i < condi4; i++)
            {
                int condi10 = rnd.Next(0, condi7 - intInside18);
                condi9.Add(condi8[condi10]);
                condi8.Remove(condi9[i]);
                intInside18++;
            }
            string condi11 = string.Join(", ", condi9.ToArray());
            condimmunities.Text = condi11;



            List<string> statrank = new List<string>();
            statrank.Add("HP");
            statrank.Add("AC");
            statrank.Add("STR");
            statrank.Add("DEX");
            statrank.Add("CON");
            statrank.Add("INT");
            statrank.Add("WIS");
            statrank.Add("CHA");

            int statrank1a = rnd.Next(0, 8);
            statrank1.Text = statrank[statrank1a];
            statrank.Remove(statrank1.Text);

            int statrank2a = rnd.Next(0, 7);
            statrank2.Text = statrank[statrank2a];
            statrank.Remove(statrank2.Text);

            int statrank3a = rnd.Next(0, 6);
            statrank3.Text = statrank[statrank3a];
            statrank.Remove(statrank3.Text);

            int statrank4a = rnd.Next(0, 5);
            statrank4.Text = statrank[statrank4a];
            statrank.Remove(statrank4.Text);

            int statrank5a = rnd.Next(0, 4);
            statrank5.Text = statrank[statrank5a];
            statrank.Remove(statrank5.Text);

            int statrank6a = rnd.Next(0, 3);
            statrank6.Text = statrank[statrank6a];
            statrank.Remove(statrank6.Text);

            int statrank7a = rnd.Next(0, 2);
            statrank7.Text = statrank[statrank7a];
            statrank.Remove(statrank7.Text);

            statrank8.Text = statrank[0];
            statrank.Remove(statrank8.Text);

            int statstat = rnd.Next(0, 10);
            stat.Text = Convert.ToString(statstat);

            string weap0 = writeLines[50];
            string[] weap1 = weap0.Split(',');
            int weap2 = weap1.Length;
            int weap3 = rnd.Next(0, weap2);
            string weap4 = weap1[weap3];
            string weap5 = adj4 + weap4;
            attack1name.Text = weap5;

            string weaptypez = writeLines[53];
            string[] weaptypez1 = weaptypez.Split(',');
            int weaptypez2 = weaptypez1.Length;
            int weaptypez3 = rnd.Next(0, weaptypez2);
            string weaptypez4 = weaptypez1[weaptypez3];
            attack1type.Text = weaptypez4;

            int multi3 = rnd.Next(-50, 50);
            if (multi3 < 0)
            {
                attack1multi.IsChecked = !attack1multi.IsChecked;
            }

            int savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave1.IsChecked = !againstsave1.IsChecked;
            }

            // The bounds use the user's rating, which may be fractional, as in the guess handlers.
            double difficultvalue = (0.0014 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) - (0.0485 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) + (0.9793 * Convert.ToDouble(chall.Text)) + 2.8186;
            int diffvalluez1 = Convert.ToInt32(difficultvalue * 0.8);
            int diffvalluez2 = Convert.ToInt32(difficultvalue * 1.2);

            int tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit1.Text = Convert.ToString(tohitrng);
            if (tohitrng == 0)
            {
                tohit1.Text = "";
            }
            if (againstsave1.IsChecked == true)
            {
                tohit1.Text = Convert.ToString(tohitrng + 7);
            }

            int melee1 = rnd.Next(-50, 50);
            if (melee1 < 0)
            {
                attack1mr.IsChecked = !attack1mr.IsChecked;
            }

            if (attack1mr.IsChecked == true)
            {
                string getranged1 = writeLines[59];
                string[] getranged2 = getranged1.Split(',');
                int getranged3 = getranged2.Length;
                int getranged4 = rnd.Next(0, getranged3);
                string getranged5 = getranged2[getranged4];
                range1.Text = getranged5;
            }
            else
            {
                string getmelee1 = writeLines[56];
                string[] getmelee2 = getmelee1.Split(',');
                int getmelee3 = getmelee2.Length;
                int getmelee4 = rnd.Next(0, getmelee3);
                string getmelee5 = getmelee2[getmelee4];
                range1.Text = getmelee5;
            }


            string weap00 = writeLines[50];
            string[] weap01 = weap00.Split(',');
            int weap02 = weap01.Length;
            int weap03 = rnd.Next(0, weap02);
            string weap04 = weap01[weap03];
            int adj5 = rnd.Next(0, adj2);
            string adj6 = adj1[adj5];
            string weap05 = adj6 + weap04;
            attack2name.Text = weap05;

            string weaptypez00 = writeLines[53];
            string[] weaptypez01 = weaptypez00.Split(',');
            int weaptypez02 = weaptypez01.Length;
            int weaptypez03 = rnd.Next(0, weaptypez02);
            string weaptypez04 = weaptypez01[weaptypez03];
            attack2type.Text = weaptypez04;

            savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave2.IsChecked = !againstsave2.IsChecked;
            }

            tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            tohit2.Text = Convert.ToString(tohitrng);
            if (tohitrng == 0)
            {
                tohit2.Text = "";
            }
            if (againstsave2.IsChecked == true)
            {
                tohit2.Text = Convert.ToString(tohitrng + 7);
            }

            melee1 = rnd.Next(-50, 50);
            if (melee1 < 0)
            {
                attack2mr.IsChecked = !attack2mr.IsChecked;
            }
            
            if (attack2mr.IsChecked == true)
            {
                string getranged1 = writeLines[59];
                string[] getranged2 = getranged1.Split(',');
                int getranged3 = getranged2.Length;
                int getranged4 = rnd.Next(0, getranged3);
                string getranged5 = getranged2[getranged4];
                range2.Text = getranged5;
            }
            else
            {
                string getmelee1 = writeLines[56];
                string[] getmelee2 = getmelee1.Split(',');
                int getmelee3 = getmelee2.Length;
                int getmelee4 = rnd.Next(0, getmelee3);
                string getmelee5 = getmelee2[getmelee4];
                range2.Text = getmelee5;
            }
        }

        /// <summary>
        /// Checking multiattack clears attack one's save and ranged boxes. Againstsave1_Checked and
        /// Attack1mr_Checked clear this box in turn, so multiattack cannot be combined with the
        /// save form or the ranged form.
        /// </summary>
        private void Attack1multi_Checked(object sender, RoutedEventArgs e)
        {
            againstsave1.IsChecked = false;
            attack1mr.IsChecked = false;
        }

        /// <summary>
        /// Checking the save form clears multiattack and leaves the ranged box as it is.
        /// </summary>
        private void Againstsave1_Checked(object sender, RoutedEventArgs e)
        {
            attack1multi.IsChecked = false;
        }

        /// <summary>
        /// Fills only the empty text boxes and keeps typed values. The multiattack, save and
        /// attack-one reach boxes are still toggled on every click, and one blank rank box causes
        /// all eight to be reshuffled.
        /// </summary>
        private void Randomise_empty_fields_Click(object sender, RoutedEventArgs e)
        {
            string[] writeLines = File.ReadAllLines("Random Elements.txt");
            Random rnd = new Random();
            string adjectives = writeLines[1];
            string[] adj1 = adjectives.Split(',');
            int adj2 = adj1.Length;
            string nouns = writeLines[2];
            string[] noun1 = nouns.Split(',');
            int noun2 = noun1.Length;

            int adj3 = rnd.Next(0, adj2);
            int noun3 = rnd.Next(0, noun2);
            string adj4 = adj1[adj3];
            string noun4 = noun1[noun3].ToLower();
            // The adjective and noun are drawn whether or not the name box is filled. adj4 is
            // reused for attack one's name below.
            string combination = adj4 + noun4;
            if (mname.Text == "")
            {
                mname.Text = combination;
            }



            string sizes = writeLines[5];
            string[] sizes1 = sizes.Split(',');
            int sizes2 = sizes1.Length;
            int sizes3 = rnd.Next(0, sizes2);
            string sizes4 = sizes1[sizes3];
            if (msize.Text == "")
            {
                msize.Text = sizes4;
            }

            string types = writeLines[8];
            string[] types1 = types.Split(',');
            int types2 = types1.Length;
            int types3 = rnd.Next(0, types2);
            string types4 = types1[types3];
            if (mtype.Text == "")
            {
                mtype.Text = types4;
            }


            string aligns = writeLines[11];
            string[] aligns1 = aligns.Split(',');
            int aligns2 = aligns1.Length;
            int aligns3 = rnd.Next(0, aligns2);
            string aligns4 = aligns1[aligns3];
            if (align.Text == "")
            {
                align.Text = aligns4;
            }


            // A rating that doesn't parse, or is negative, is drawn anew as if the box were empty.
            if (chall.Text == "" || Decimal.TryParse(chall.Text, out _) == false || Convert.ToDecimal(chall.Text) < 0)
            {
                int num4 = rnd.Next(0, 30);
                chall.Text = Convert.ToString(num4);
            }
            if (speed.Text == "")
            {
                string speeds = writeLines[14];
                string[] speeds1 = speeds.Split(',');
                int speeds2 = speeds1.Length;
                int speeds3 = rnd.Next(0, speeds2);
                string speeds4 = speeds1[speeds3];
                speed.Text = speeds4;
            }



            //all the long stuff
            if (savethrow.Text == "")
            {
                string statsave1 = writeLines[65];
                string[] statsave2 = statsave1.Split(',');
                int statsave3 = statsave2.Length;
                int statsave4 = rnd.Next(0, statsave3);
                int statsave5 = Convert.ToInt32(statsave2[statsave4]);

                string statsave6 = writeLines[17];
                string[] statsave7 = statsave6.Split(',');
                int statsave8 = statsave7.Length;
                List<string> statsave9 = new List<string>();
                statsave9.AddRange(statsave7);
                List<string> statsave10 = new List<string>();
                int intInside2 = 0;
                for (int i = 0; i < statsave5; i++)
                {
                    // The rating block above runs earlier, so chall.Text holds a valid
                    // non-negative number by the time these bonuses read it. A fractional rating
                    // is rounded as in RandomisewCR_Click.
                    double pbplusmod = rnd.Next(1, Convert.ToInt32(Convert.ToDecimal(chall.Text) + 1));
                    int statsave11 = rnd.Next(0, statsave8 - intInside2);
                    statsave10.Add($"+{Convert.ToString(pbplusmod)} {statsave9[statsave11]}");
                    statsave9.Remove(statsave9[statsave11]);
                    intInside2++;
                }
                string savethrow1 = string.Join(", ", statsave10.ToArray());
                savethrow.Text = savethrow1;
            }

            if (skills.Text == "")
            {
                string skill0 = writeLines[65];
                string[] skill1 = skill0.Split(',');
                int skill2 = skill1.Length;
                int skill3 = rnd.Next(0, skill2);
                int skill4 = Convert.ToInt32(skill1[skill3]);

                string skill5 = writeLines[20];
                string[] skill6 = skill5.Split(',');
                int skill7 = skill6.Length;
                List<string> skill8 = new List<string>();
                skill8.AddRange(skill6);
                List<string> skill9 = new List<string>();
                int intInside4 = 0;
                for (int i = 0; i < skill4; i++)
                {
                    double pbplusmod = rnd.Next(1, Convert.ToInt32(Convert.ToDecimal(chall.Text) + 1));
                    int skill10 = rnd.Next(0, skill7 - intInside4);
                    skill9.Add($"+{Convert.ToString(pbplusmod)} {skill8[skill10]}");
                    skill8.Remove(skill8[skill10]);
                    intInside4++;
                }
                string skill11 = string.Join(", ", skill9.ToArray());
                skills.Text = skill11;
            }

            if (senses.Text == "")
            {
                string sense0 = writeLines[68];
                string[] sense1 = sense0.Split(',');
                int sense2 = sense1.Length;
                int sense3 = rnd.Next(0, sense2);
                int sense4 = Convert.ToInt32(sense1[sense3]);

                string sense5 = writeLines[23];
                string[] sense6 = sense5.Split(',');
                int sense7 = sense6.Length;
                List<string> sense8 = new List<string>();
                sense8.AddRange(sense6);
                List<string> sense9 = new List<string>();
                int intInside6 = 0;
                for (int i = 0; i < sense4; i++)
                {
                    int sense10 = rnd.Next(0, sense7 - intInside6);
                    sense9.Add(sense8[sense10]);
                    sense8.Remove(sense9[i]);
                    intInside6++;
                }
                string sense11 = string.Join(", ", sense9.ToArray());
                senses.Text = sense11;
            }


            if (languages.Text == "")
            {
                string language0 = writeLines[62];
                string[] language1 = language0.Split(',');
                int language2 = language1.Length;
                int language3 = rnd.Next(0, language2);
                int language4 = Convert.ToInt32(language1[language3]);

                string language5 = writeLines[26];
                string[] language6 = language5.Split(',');
                int language7 = language6.Length;
                List<string> language8 = new List<string>();
                language8.AddRange(language6);
                List<string> language9 = new List<string>();
                int intInside8 = 0;
                for (int i = 0; i < language4; i++)
                {
                    int language10 = rnd.Next(0, language7 - intInside8);
                    language9.Add(language8[language10]);
                    language8.Remove(language9[i]);
                    intInside8++;
                }
                string language11 = string.Join(", ", language9.ToArray());
                languages.Text = language11;
            }

            if (dmgvuln.Text == "")
            {
                string dmgv0 = writeLines[65];
                string[] dmgv1 = dmgv0.Split(',');
                int dmgv2 = dmgv1.Length;
                int dmgv3 = rnd.Next(0, dmgv2);
                int dmgv4 = Convert.ToInt32(dmgv1[dmgv3]);

                string dmgv5 = writeLines[29];
                string[] dmgv6 = dmgv5.Split(',');
                int dmgv7 = dmgv6.Length;
                List<string> dmgv8 = new List<string>();
                dmgv8.AddRange(dmgv6);
                List<string> dmgv9 = new List<string>();
                int intInside10 = 0;
                for (int i = 0; i < dmgv4; i++)
                {
                    int dmgv10 = rnd.Next(0, dmgv7 - intInside10);
                    dmgv9.Add(dmgv8[dmgv10]);
                    dmgv8.Remove(dmgv9[i]);
                    intInside10++;
                }
                string dmgv11 = string.Join(", ", dmgv9.ToArray());
                dmgvuln.Text = dmgv11;
            }



            if (dmgresist.Text == "")
            {
                string dmgr0 = writeLines[65];
                string[] dmgr1 = dmgr0.Split(',');
                int dmgr2 = dmgr1.Length;
                int dmgr3 = rnd.Next(0, dmgr2);
                int dmgr4 = Convert.ToInt32(dmgr1[dmgr3]);

                string dmgr5 = writeLines[29];
                string[] dmgr6 = dmgr5.Split(',');
                int dmgr7 = dmgr6.Length;
                List<string> dmgr8 = new List<string>();
                dmgr8.AddRange(dmgr6);
                List<string> dmgr9 = new List<string>();
                int intInside12 = 0;
                for (int i = 0; i < dmgr4; i++)
                {
                    int dmgr10 = rnd.Next(0, dmgr7 - intInside12);
                    dmgr9.Add(dmgr8[dmgr10]);
                    dmgr8.Remove(dmgr9[i]);
                    intInside12++;
                }
                string dmgr11 = string.Join(", ", dmgr9.ToArray());
                dmgresist.Text = dmgr11;
            }



            if (dmgimmunities.Text == "")
            {
                string dmgi0 = writeLines[65];
                string[] dmgi1 = dmgi0.Split(',');
                int dmgi2 = dmgi1.Length;
                int dmgi3 = rnd.Next(0, dmgi2);
                int dmgi4 = Convert.ToInt32(dmgi1[dmgi3]);

                string dmgi5 = writeLines[29];
                string[] dmgi6 = dmgi5.Split(',');
                int dmgi7 = dmgi6.Length;
                List<string> dmgi8 = new List<string>();
                dmgi8.AddRange(dmgi6);
                List<string> dmgi9 = new List<string>();
                int intInside14 = 0;
                for (int i = 0; i < dmgi4; i++)
                {
                    int dmgi10 = rnd.Next(0, dmgi7 - intInside14);
                    dmgi9.Add(dmgi8[dmgi10]);
                    dmgi8.Remove(dmgi9[i]);
                    intInside14++;
                }
                string dmgi11 = string.Join(", ", dmgi9.ToArray());
                dmgimmunities.Text = dmgi11;
            }



            if (condresist.Text == "")
            {
                string condr0 = writeLines[65];
                string[] condr1 = condr0.Split(',');
                int condr2 = condr1.Length;
                int condr3 = rnd.Next(0, condr2);
                int condr4 = Convert.ToInt32(condr1[condr3]);

                string condr5 = writeLines[38];
                string[] condr6 = condr5.Split(',');
                int condr7 = condr6.Length;
                List<string> condr8 = new List<string>();
                condr8.AddRange(condr6);
                List<string> condr9 = new List<string>();
                int intInside16 = 0;
                for (int i = 0; i < condr4; i++)
                {
                    int condr10 = rnd.Next(0, condr7 - intInside16);
                    condr9.Add(condr8[condr10]);
                    condr8.Remove(condr9[i]);
                    intInside16++;
                }
                string condr11 = string.Join(", ", condr9.ToArray());
                condresist.Text = condr11;
            }



            if (condimmunities.Text == "")
            {
                string condi0 = writeLines[65];
                string[] condi1 = condi0.Split(',');
                int condi2 = condi1.Length;
                int condi3 = rnd.Next(0, condi2);
                int condi4 = Convert.ToInt32(condi1[condi3]);

                string condi5 = writeLines[38];
                string[] condi6 = condi5.Split(',');
                int condi7 = condi6.Length;
                List<string> condi8 = new List<string>();
                condi8.AddRange(condi6);
                List<string> condi9 = new List<string>();
                int intInside18 = 0;
                for (int i = 0; i < condi4; i++)
                {
                    int condi10 = rnd.Next(0, condi7 - intInside18);
                    condi9.Add(condi8[condi10]);
                    condi8.Remove(condi9[i]);
                    intInside18++;
                }
                string condi11 = string.Join(", ", condi9.ToArray());
                condimmunities.Text = condi11;
            }
            

            // One blank rank box makes all eight be redrawn, including any that were filled, so
            // the result is always a full set of the eight names.
            if (statrank1.Text == "" || statrank2.Text == "" || statrank3.Text == "" || statrank4.Text == "" || statrank5.Text == "" || statrank6.Text == "" || statrank7.Text == "" || statrank8.Text == "")
            {
                List<string> statrank = new List<string>();
                statrank.Add("HP");
                statrank.Add("AC");
                statrank.Add("STR");
                statrank.Add("DEX");
                statrank.Add("CON");
                statrank.Add("INT");
                statrank.Add("WIS");
                statrank.Add("CHA");

                int statrank1a = rnd.Next(0, 8);
                statrank1.Text = statrank[statrank1a];
                statrank.Remove(statrank1.Text);

                int statrank2a = rnd.Next(0, 7);
                statrank2.Text = statrank[statrank2a];
                statrank.Remove(statrank2.Text);

                int statrank3a = rnd.Next(0, 6);
                statrank3.Text = statrank[statrank3a];
                statrank.Remove(statrank3.Text);

                int statrank4a = rnd.Next(0, 5);
                statrank4.Text = statrank[statrank4a];
                statrank.Remove(statrank4.Text);

                int statrank5a = rnd.Next(0, 4);
                statrank5.Text = statrank[statrank5a];
                statrank.Remove(statrank5.Text);

                int statrank6a = rnd.Next(0, 3);
                statrank6.Text = statrank[statrank6a];
                statrank.Remove(statrank6.Text);

                int statrank7a = rnd.Next(0, 2);
                statrank7.Text = statrank[statrank7a];
                statrank.Remove(statrank7.Text);

                statrank8.Text = statrank[0];
                statrank.Remove(statrank8.Text);
            }


            // Only an empty box is filled. Text that is not a whole number from 0 to 10 stays
            // here, and CREATE_Click replaces it with 5.
            if (stat.Text == "")
            {
                int statstat = rnd.Next(0, 10);
                stat.Text = Convert.ToString(statstat);
            }

            if (attack1name.Text == "")
            {
                string weap0 = writeLines[50];
                string[] weap1 = weap0.Split(',');
                int weap2 = weap1.Length;
                int weap3 = rnd.Next(0, weap2);
                string weap4 = weap1[weap3];
                string weap5 = adj4 + weap4;
                attack1name.Text = weap5;
            }

            if (attack1type.Text == "")
            {
                string weaptypez = writeLines[53];
                string[] weaptypez1 = weaptypez.Split(',');
                int weaptypez2 = weaptypez1.Length;
                int weaptypez3 = rnd.Next(0, weaptypez2);
                string weaptypez4 = weaptypez1[weaptypez3];
                attack1type.Text = weaptypez4;
            }


            // These toggles run on every click whatever the fields hold, so a box the user checked
            // may be flipped.
            int multi3 = rnd.Next(-50, 50);
            if (multi3 < 0)
            {
                attack1multi.IsChecked = !attack1multi.IsChecked;
            }

            int savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave1.IsChecked = !againstsave1.IsChecked;
            }

            double difficultvalue = (0.0014 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) - (0.0485 * Convert.ToDouble(chall.Text) * Convert.ToDouble(chall.Text)) + (0.9793 * Convert.ToDouble(chall.Text)) + 2.8186;
            int diffvalluez1 = Convert.ToInt32(difficultvalue * 0.8);
            int diffvalluez2 = Convert.ToInt32(difficultvalue * 1.2);

            // The bounds use the rating settled above. The roll is always drawn, but it is written
            // only when the box is empty.
            int tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
            if (tohit1.Text == "")
            {
                tohit1.Text = Convert.ToString(tohitrng);
                if (tohitrng == 0)
                {
                    tohit1.Text = "";
                }
                if (againstsave1.IsChecked == true)
                {
                    tohit1.Text = Convert.ToString(tohitrng + 7);
                }
            }
            

            int melee1 = rnd.Next(-50, 50);
            if (melee1 < 0)
            {
                attack1mr.IsChecked = !attack1mr.IsChecked;
            }

            if (attack1mr.IsChecked == true)
            {
                string getranged1 = writeLines[59];
                string[] getranged2 = getranged1.Split(',');
                int getranged3 = getranged2.Length;
                int getranged4 = rnd.Next(0, getranged3);
                string rangedf = getranged2[getranged4];
                // A range already typed is kept, even if the toggle just switched between melee
                // and ranged.
                if (range1.Text == "")
                {
                    range1.Text = rangedf;
                }
            }
            else
            {
                string getmelee1 = writeLines[56];
                string[] getmelee2 = getmelee1.Split(',');
                int getmelee3 = getmelee2.Length;
                int getmelee4 = rnd.Next(0, getmelee3);
                string meleef = getmelee2[getmelee4];
                if (range1.Text == "")
                {
                    range1.Text = meleef;
                }
            }




            if (attack2name.Text == "")
            {
                string weap00 = writeLines[50];
                string[] weap01 = weap00.Split(',');
                int weap02 = weap01.Length;
                int weap03 = rnd.Next(0, weap02);
                string weap04 = weap01[weap03];
                int adj5 = rnd.Next(0, adj2);
                string adj6 = adj1[adj5];
                string weap05 = adj6 + weap04;
                attack2name.Text = weap05;
            }




            if (attack2type.Text == "")
            {
                string weaptypez00 = writeLines[53];
                string[] weaptypez01 = weaptypez00.Split(',');
                int weaptypez02 = weaptypez01.Length;
                int weaptypez03 = rnd.Next(0, weaptypez02);
                string weaptypez04 = weaptypez01[weaptypez03];
                attack2type.Text = weaptypez04;
            }


            savecheck = rnd.Next(-50, 50);
            if (savecheck < 0)
            {
                againstsave2.IsChecked = !againstsave2.IsChecked;
            }


            // Attack two's number is rolled and written only when its box is empty.
            if (tohit2.Text == "")
            {
                tohitrng = rnd.Next(diffvalluez1, diffvalluez2);
                tohit2.Text = Convert.ToString(tohitrng);
                if (tohitrng == 0)
                {
                    tohit2.Text = "";
                }
                if (againstsave2.IsChecked == true)
                {
                    tohit2.Text = Convert.ToString(tohitrng + 7);
                }
            }
            

            

            // Attack two's melee/ranged box is flipped only when its range box is empty, so a
            // typed range keeps its setting.
            if (range2.Text == "")
            {
                melee1 = rnd.Next(-50, 50);
                if (melee1 < 0)
                {
                    attack2mr.IsChecked = !attack2mr.IsChecked;
                }
                if (attack2mr.IsChecked == true)
                {
                    string getranged1 = writeLines[59];
                    string[] getranged2 = getranged1.Split(',');
                    int getranged3 = getranged2.Length;
                    int getranged4 = rnd.Next(0, getranged3);
                    string getranged5 = getranged2[getranged4];
                    range2.Text = getranged5;
                }
                else
                {
                    string getmelee1 = writeLines[56];
                    string[] getmelee2 = getmelee1.Split(',');
                    int getmelee3 = getmelee2.Length;
                    int getmelee4 = rnd.Next(0, getmelee3);
                    string getmelee5 = getmelee2[getmelee4];
                    range2.Text = getmelee5;
                }
            }
            
        }

        /// <summary>
        /// Resets the direct children of maingrid, atk1g, atk1g2, atk2g and atk2g2: text boxes get
        /// null text, combo boxes empty text, and check boxes are unchecked. Types are compared
        /// exactly with GetType, so subclasses are skipped, and controls nested inside inner panels
        /// are not reached.
        /// </summary>
        private void Clear_all_Click(object sender, RoutedEventArgs e)
        {
            foreach (var ctrl in maingrid.Children)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    txt.Text = null;
                }
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    ComboBox cmb = (ComboBox)ctrl;
                    cmb.Text = "";
                }
                if (ctrl.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)ctrl;
                    chk.IsChecked = false;
                }
            }

            foreach (var ctrl in atk1g.Children)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    txt.Text = null;
                }
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    ComboBox cmb = (ComboBox)ctrl;
                    cmb.Text = "";
                }
                if (ctrl.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)ctrl;
                    chk.IsChecked = false;
                }
            }

            foreach (var ctrl in atk1g2.Children)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    txt.Text = null;
                }
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    ComboBox cmb = (ComboBox)ctrl;
                    cmb.Text = "";
                }
                if (ctrl.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)ctrl;
                    chk.IsChecked = false;
                }
            }

            foreach (var ctrl in atk2g.Children)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    txt.Text = null;
                }
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    ComboBox cmb = (ComboBox)ctrl;
                    cmb.Text = "";
                }
                if (ctrl.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)ctrl;
                    chk.IsChecked = false;
                }
            }

            foreach (var ctrl in atk2g2.Children)
            {
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    txt.Text = null;
                }
                if (ctrl.GetType() == typeof(ComboBox))
                {
                    ComboBox cmb = (ComboBox)ctrl;
                    cmb.Text = "";
                }
                if (ctrl.GetType() == typeof(CheckBox))
                {
                    CheckBox chk = (CheckBox)ctrl;
                    chk.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Checking ranged clears multiattack. The save box is untouched, so save and ranged can be
        /// combined.
        /// </summary>
        private void Attack1mr_Checked(object sender, RoutedEventArgs e)
        {
            attack1multi.IsChecked = false;
        }
    }
}
