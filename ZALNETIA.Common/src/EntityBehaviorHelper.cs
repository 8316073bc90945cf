/*
 * Parses a semicolon-separated list of Name=Y/N pairs into a map from EntityBehavior to bool;
 * pairs without "=", without exactly one key and one value, or with a key that is not an
 * EntityBehavior name are skipped.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Common
{
    public static class EntityBehaviorHelper
    {
        // consumes string in format "Add=Y; Move=Y; Copy=N; Delete=N"
        public static Dictionary<EntityBehavior, bool> ParseBehaviors(string behaviors)
        {
            Dictionary<EntityBehavior, bool> dict = new Dictionary<EntityBehavior, bool>();
            var items = behaviors.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in items)
            {
                if (item.Contains("="))
                {
                    string[] kv = item.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (kv.Length == 2)
                    {
                        var key = kv[0];
                        // Only Y in any case counts as true; N, other text, or a value with spaces
                        // around it gives false.
                        var val = String.Equals("Y", kv[1], StringComparison.CurrentCultureIgnoreCase);

                        EntityBehavior entityBehavior;
                        if (Enum.TryParse(key, true, out entityBehavior))
                        {
                            // A repeated behavior keeps its last value, so "Add=Y;Add=N" gives Add
                            // false.
                            if (dict.ContainsKey(entityBehavior))
                            {
                                dict[entityBehavior] = val;
                            }
                            else
                            {
                                dict.Add(entityBehavior, val);
                            }
                        }
                    }
                }
            }
            return dict;
        }
    }
}
