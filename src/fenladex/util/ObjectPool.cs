using System;

using UnityEngine;

namespace fenladex.util
{
    /// <summary>
    /// Ring of fixed size; Next hands out items in order and wraps, whether or not the item is
    /// still in use.
    /// </summary>
    public class ObjectPool<T>
    {

        private T[] list;
        private int currentIndex;

		// Simple constructor
        public ObjectPool(int size)
        {
            // Slots stay default (null) until filled.
            list = new T[size];
        }

		// [Optional] To Pre-Initialize our Objects
		public ObjectPool(T[] objects)
        {
            // Uses the given array without copying it.
            list = objects;
        }

		// [OPTIONAL] To pre-instantiate and disable gameObjects
		public void FillWithPrefab(GameObject prefab, Transform parent, bool disableGOs)
		{
			if (typeof(T) != typeof(GameObject))
			{
				// Only GameObject pools can be filled from a prefab.
				throw new Exception("T must be GameObject");
			}
			
			for (int n = 0; n < list.Length; n++)
			{
				GameObject inst = GameObject.Instantiate(prefab);
				// false keeps the prefab's local transform under the parent.
				inst.transform.SetParent(parent, false);
				list[n] = (T)((object) inst);
				if(disableGOs) inst.SetActive(false);
			}
		}
		
		/// <summary>
		/// Returns the next available object
		/// </summary>
		/// <returns></returns>
		public T Next()
		{
			T obj = list[currentIndex];
			// For example, with size 3 the index runs 0,1,2,0.
			currentIndex = ++currentIndex%list.Length;

			return obj;
		}
	}
}
