using System.Collections;
using System.Collections.Generic;

namespace gs {
	/// <summary>
	/// Dictionaty class for being able to contain multiple values to one key
	/// </summary>
	public class MultiSortedDictionary<Key, Value>
	{
		private SortedDictionary<Key, List<Value>> dic_;
		/// <summary>
		/// Counts values across all keys, not keys, e.g. Add(k,a) and Add(k,b) give Count 2 with
		/// one key.
		/// </summary>
		private int _count;
		private SortedDictionary<Key, List<Value>>.Enumerator iterDic_ = new SortedDictionary<Key, List<Value>>.Enumerator();
		public MultiSortedDictionary()
		{
			dic_ = new SortedDictionary<Key, List<Value>>();
		}

		public MultiSortedDictionary(IComparer<Key> comparer)
		{
			dic_ = new SortedDictionary<Key, List<Value>>(comparer);
		}

		public int Count {
			get{return _count;}
		}
		/// <summary>
		/// Lists are copied but their elements are shared. The clone keeps this instance's key
		/// comparer.
		/// </summary>
		public object Clone()
		{
			MultiSortedDictionary<Key, Value> newInstance = new MultiSortedDictionary<Key, Value>();
			newInstance._count = _count;
			newInstance.dic_ = new SortedDictionary<Key, List<Value>>(dic_.Comparer);
			SortedDictionary<Key, List<Value>>.Enumerator iter = dic_.GetEnumerator();
			while(iter.MoveNext())
			{
				List<Value> cloneList = new List<Value>(iter.Current.Value);
				newInstance.dic_.Add(iter.Current.Key, cloneList);
			}
			return newInstance;
		}

		public void Add(Key key, Value value)
		{	
			// Add value to exist Key
			List<Value> tempList = null;
			if(dic_.TryGetValue(key, out tempList))
			{
				tempList.Add(value);
			}
			else // Add value by new Key
			{
				tempList = new List<Value>();
				tempList.Add(value);
				
				dic_.Add(key, tempList);
			}
			++_count;
		}
		/// <summary>
		/// Remove all item from dictionary
		/// </summary>
		public void DestroyAll()
		{
			// Needed because the do-while body reads Current before MoveNext is checked.
			if(dic_.Count <= 0)
				return;
			SortedDictionary<Key, List<Value>>.Enumerator iter = dic_.GetEnumerator();
			iter.MoveNext();
			do{
				// Clears the stored lists, so lists obtained earlier through the indexer also
				// become empty.
				iter.Current.Value.Clear();
			}while(iter.MoveNext());
			dic_.Clear();
			
			_count = 0;
		}
		/// <summary>
		/// Remove value from dictionary
		/// </summary>
		public void Destroy(Key key)
		{	
			if(!ContainsKey(key))
				return;
			_count -= this.dic_[key].Count;
			this.dic_[key].Clear();
			this.dic_.Remove(key);
		}
		/// <summary>
		/// check if dictionary contains the key
		/// </summary>
		public bool ContainsKey(Key key)
		{
			return dic_.ContainsKey(key);
		}
		
		/// <summary>
		/// Reading a missing key inserts an empty list, so ContainsKey and keys change. Count only
		/// changes through Add, Destroy and DestroyAll.
		/// </summary>
		public List<Value> this[Key key]
		{
			get {
				// All child items under the Key
				List<Value> result = null;
				if(!dic_.TryGetValue(key, out result))
				{
					// Create new array list if Key not exist in the dictionary
					result = new List<Value>();
					dic_.Add(key, result);
				}
				return result;
			}
		}
		
		public IEnumerable<Key> keys {
			get{return dic_.Keys;} 
		}
		
		/// <summary>
		/// Shared cursor. Add or Destroy between calls invalidates it. GetKey is meaningful only
		/// after GetNextData returned a list.
		/// </summary>
		public List<Value> GetFirstData()
		{
			iterDic_ = dic_.GetEnumerator();
			return GetNextData();
		}
		
		public List<Value> GetNextData()
		{
			if(iterDic_.MoveNext())
				return iterDic_.Current.Value;

			return null;
		}
		
		public Key GetKey()
		{
			return iterDic_.Current.Key;
		}
	}
}
