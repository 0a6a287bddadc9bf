/*
 * Holds the working state of one employment: the heroine and selected unit, two medal slots, two
 * title slots, a cost breakdown and a status block. The constructor calls Clear, which resets
 * these fields to empty values. EmployCost gathers cost parts; GetTotal folds them into four
 * payment slots, and GetTotalView packs the nonzero slots into (type, amount) pairs for display.
 */
using DataSet;
using System;
using System.Collections.Generic;

namespace FunctionSets
{
    public class EmployData
    {

        public HeroineData heroineData;
        public UnitData selectUnit;
        public string unique;

        public ItemData[] medal;
        public ItemData[] tmedal;
        public TitleDataSet[] titles;

        public EmployCost cost;
        public EmployStatus status;
        public int rank;
        public EmployData()
        {
            Clear();
        }
        public void Clear()
        {
            heroineData = null;
            selectUnit = null;
            unique = string.Empty;
            // Medal, tmedal and title arrays are recreated with two empty slots each time Clear
            // runs.
            medal = new ItemData[2];
            tmedal = new ItemData[2];
            titles = new TitleDataSet[2];

            cost = new EmployCost();
            status = new EmployStatus();
        }

        public class EmployCost
        {
            public List<MedalCost> medals;
            public int addmedal;
            public int addcost;
            public int addpay;
            public int addpaytype;
            public int submedal;
            public int addlp;

            public EmployCost()
            {
                medals = new List<MedalCost>();
                addmedal = 0;
                addcost = 0;
                addpay = 0;
                addpaytype = 0;
                submedal = 0;
                addlp = 0;
            }

            /// <summary>
            /// Appends one medal requirement; it does not change the totals from GetTotal.
            /// </summary>
            public void AddMedalCost(string _id, int _pay, int _count)
            {
                var data = new MedalCost();
                data.id = _id;
                data.count = _count;
                data.pay = _pay;
                medals.Add(data);
            }

            public int[] GetTotal()
            {
                int[] pay = new int[4];
                // Only addcost (always slot 2) and addpay feed the total; the medal list and the
                // other add/sub fields are not included.
                pay[2] += addcost;
                // An addpaytype of -1 means no extra payment; any other value must be 0–3 to index
                // the four slots. addcost 50 with addpay 20 of type 0 gives [20,0,50,0].
                if (addpaytype != -1)
                {
                    pay[addpaytype] += addpay;
                }
                return pay;
            }

            public int[] GetTotalView()
            {
                var pay = GetTotal();
                // Two (type, amount) pairs where type -1 marks an empty pair; [20,0,50,0] becomes
                // [0,20,2,50], and a single positive slot leaves the second pair as -1, 0.
                int[] result = { -1, 0, -1, 0 };
                int p = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (pay[i] > 0)
                    {
                        result[p] = i;
                        result[p + 1] = pay[i];
                        p += 2;
                    }
                }
                UnityEngine.Debug.Log(StringExtensions.Params("GetTotalView = {0}:{1} {2}:{3}", new object[] { pay[0], pay[1], pay[2], pay[3] }));
                return result;
            }

            public class MedalCost
            {
                public string id;
                public int count;
                public int pay;

                public MedalCost()
                {
                    id = String.Empty;
                    count = 0;
                    pay = 0;
                }
            }
        }

        public class EmployStatus
        {
            public int state;
            public int[] divine;
            public int rank;
            public int pow;
            public int def;
            public int spd;
            public int wis;
            public string special;

            public int cost;
            public EmployStatus()
            {
                state = 0;
                // divine starts as {0, -1}; the other stats start at zero.
                divine = new int[] { 0, -1 };
                rank = 0;
                pow = 0;
                def = 0;
                spd = 0;
                wis = 0;
                special = String.Empty;
                cost = 0;
            }
        }
    }
}
