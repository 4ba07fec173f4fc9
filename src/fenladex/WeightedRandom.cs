/*
 * Picks items at random, with odds in proportion to their weights. The constructors turn the
 * weights into a table of running totals. GetByValue scales a 0–1 value by the grand total and
 * returns the first entry whose running total reaches it. RemoveEntry deletes the first matching
 * key from the stored list and rebuilds the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace fenladex
{
    public class WeightedRandom<T>
    {
        /// <summary>
        /// Running totals paired with keys: weights 1, 3 and 6 for A, B and C become 1, 4 and 10.
        /// </summary>
        private KeyValuePair<T, float>[] weighted;
        /// <summary>
        /// Holds the caller's list itself, so RemoveEntry changes that list too; a read-only one,
        /// such as an array, is copied.
        /// </summary>
        private IList<KeyValuePair<T, float>> preSummarisedWeights;


        // Weights - The percent the chance should be to spawn by index

        public WeightedRandom(IList<KeyValuePair<T, double>> weights)
        {
            // Doubles are narrowed to float, and this new list is writable, so RemoveEntry can
            // change it.
            var asFloat = new List<KeyValuePair<T, float>>(weights.Count);

            foreach (var item in weights)
            {
                asFloat.Add(new KeyValuePair<T, float>(item.Key, (float)item.Value));
            }

            Init(asFloat);
        }

        public WeightedRandom(IList<KeyValuePair<T, float>> weights)
        {
            Init(weights.IsReadOnly ? new List<KeyValuePair<T, float>>(weights) : weights);
        }

        private void Init(IList<KeyValuePair<T, float>> weights)
        {
            preSummarisedWeights = weights;
            // The table is reallocated on each call, so after a removal it shrinks to the list's
            // new length.
            weighted = new KeyValuePair<T, float>[weights.Count];

            var w = 0f;
            for (var i = 0; i < weights.Count; i++)
            {
                var item = weights[i];
                w += item.Value;
                weighted[i] = new KeyValuePair<T, float>(item.Key, w);
            }
        }

        public void RemoveEntry(T entry)
        {
            bool found = false;
            for (int i = 0; i < preSummarisedWeights.Count; i++)
            {
                // Only the first equal key is removed; any duplicate entries stay.
                if (preSummarisedWeights[i].Key.Equals(entry))
                {
                    preSummarisedWeights.RemoveAt(i);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                Debug.Log("Entry not found");
            }

            // The table is rebuilt even when nothing was removed.
            Init(preSummarisedWeights);
        }

        // Gets a random value        
        public T GetRandom()
        {
            return GetByValue(UnityEngine.Random.value);
        }

        /// <summary> 
        /// Gets a value by weighted normalized value
        /// </summary>
        /// <param name="random">Must be between 0-1</param>
        public T GetByValue(float random)
        {
            if (random < 0 || random > 1) throw new Exception("Value must be between 0.0-1.0");

            // With totals 1, 4 and 10, a random of 0.5 gives w = 5; 5 exceeds 1 and 4 but not 10,
            // so C is returned. A random of 0 returns the first entry. An empty table makes this
            // index -1 and throws.
            var totalWeight = weighted[weighted.Length - 1].Value;
            var w = totalWeight * random;

            var index = default(T);
            foreach (var item in weighted)
            {
                if (w <= item.Value)
                {
                    index = item.Key;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Counts every entry in the table, zero-weight ones included.
        /// </summary>
        public int EntriesCount
        {
            get { return weighted.Length; }
        }
    }
}
