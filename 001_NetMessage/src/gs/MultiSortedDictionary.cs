/// <summary>
/// Dictionary 클래스의 구조는
/// Key - value 구조인데 
/// 이 클래스는 Key - List<value> 구조라고 생각하면 된다
/// </summary>	
using System.Collections;
using System.Collections.Generic;

namespace gs
{
	/// <summary>
	/// Keys stay sorted by the comparer; each key holds a list of values, and Count is the total
	/// number of values, not keys.
	/// </summary>
	public class MultiSortedDictionary<Key, Value>
	{
		public MultiSortedDictionary() 
		{
			this.dic_ = new SortedDictionary<Key, List<Value> >();
		}
		
		// 키 정렬 기준에 사용할 IComparer를 지정하여 빈 MultiSortedDictionary<TKey, TValue> 클래스의 새 인스턴스를 초기화한다.
		public MultiSortedDictionary(IComparer<Key> comparer) 
		{
			this.dic_ = new SortedDictionary<Key, List<Value> >(comparer);
		}
		
		public int Count
		{
			get { return this._count; }
		}
		
		public object Clone()
		{
			// The copy keeps this dictionary's comparer, so a custom key order is carried into the
			// clone; the value lists are new but the values themselves are shared.
			MultiSortedDictionary<Key, Value> dci = new MultiSortedDictionary<Key, Value>();
			dci._count = this._count;
			
			dci.dic_ = new SortedDictionary<Key, List<Value> >( this.dic_.Comparer );

			SortedDictionary<Key, List<Value> >.Enumerator iter = this.dic_.GetEnumerator();
			while ( iter.MoveNext() ) {
				List<Value> pList = new List<Value>( iter.Current.Value );
				dci.dic_.Add( iter.Current.Key, pList );
			}

			return dci;
		}
		
		public void Add(Key key, Value value)
		{
			List<Value> values = null;
			if ( this.dic_.TryGetValue( key, out values ) ) {
				values.Add( value );
			}
			else {
				values = new List<Value>();
				values.Add( value );
				this.dic_.Add( key, values );
			}
			this._count++;
		}
		
		public void DestroyAll()
		{
			if( this.dic_.Count == 0)
				return;

			SortedDictionary<Key, List<Value> >.Enumerator iter = this.dic_.GetEnumerator();
			// The first MoveNext is needed before the do-while because Current is undefined until
			// it is called; the empty case returned above.
			iter.MoveNext();
			do {
				iter.Current.Value.Clear();
			} while ( iter.MoveNext() );
			this.dic_.Clear();
			this._count = 0;
		}
		
		public void Destroy(Key key)
		{
			if ( ! ContainsKey(key) )
				return;
			
			this._count -= this.dic_[key].Count;
			this.dic_[key].Clear();
			// Count is reduced by the number of values removed with the key.
			this.dic_.Remove(key);
		}
		
		public bool ContainsKey(Key key)
		{
			return this.dic_.ContainsKey(key);
		}

		public List<Value> this[Key key]
		{
			// Reading a missing key inserts an empty list rather than throwing, so a lookup can
			// add a key while Count stays the same.
			get {
				List<Value> values = null;
				if ( !this.dic_.TryGetValue( key, out values ) ) {
					values = new List<Value>();
					this.dic_.Add( key, values );
				}
				return values;
			}
		}

		public IEnumerable< Key > keys
		{
			get { return this.dic_.Keys; }
		}

		public List<Value> GetFirstData()
		{
			this.iterDic_ = this.dic_.GetEnumerator();
			return GetNextData();
		}

		public List<Value> GetNextData()
		{
			if ( this.iterDic_.MoveNext() )
				return this.iterDic_.Current.Value;

			return null;
		}

		/// <summary>
		/// Only meaningful after GetFirstData or GetNextData has returned a non-null list.
		/// </summary>
		public Key GetKey()
		{
			return this.iterDic_.Current.Key;
		}
		
		private SortedDictionary<Key, List<Value> >	dic_;
		private int									_count = 0;
		
		private SortedDictionary<Key, List<Value> >.Enumerator	iterDic_ = new SortedDictionary<Key, List<Value>>.Enumerator();
	}
}
