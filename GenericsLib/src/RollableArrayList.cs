/*
 * Extends ArrayList with helpers that reorder an element, matched by reference identity, to the
 * front, to the back, or one step up or down. Each move does nothing if the element is absent or
 * already in place. ElementFindEqual uses Equals instead, and ElementIsFirst and ElementIsLast
 * answer false on an empty list.
 */
using System;
using System.Collections;
namespace GenericsLib
{
	/// <summary>
	/// Manages a roll array. 
	/// Insert one object at the beginning, removes tail
	/// Makes it possible to swap elements
	/// </summary>
	public class RollableArrayList : ArrayList
	{
		public RollableArrayList() : base()
		{
		}
		public void	ElementMoveFirst(object o)
		{
			for(int t=0;t<this.Count; t++)
			{
				if( o == this[t])
				{
					if( t > 0)
					{
						this.RemoveAt(t);
						this.Insert(0,o);
					}
					return;
				}
			}
		}
		public void ElementInsertFirst(Object o)
		{
			this.Insert( 0, o );
		}
		public void	ElementMoveLast(object o)
		{
			int iCount = this.Count;
			for(int t=0;t<iCount; t++)
			{
				if( o == this[t])
				{
					if( t < (iCount-1))
					{
						this.RemoveAt(t);
						// After RemoveAt the list holds iCount-1 items, so inserting at iCount-1
						// appends. For example, moving a in [a,b,c]: removing it gives [b,c], and
						// inserting at 2 gives [b,c,a].
						this.Insert(iCount-1,o);
					}
					return;
				}
			}
		}
		public void	ElementMoveUp(object o)
		{
			for(int t=0;t<this.Count; t++)
			{
				if( o == this[t])
				{
					if( t > 0)
					{
						this.RemoveAt(t);
						this.Insert(t-1,o);
					}
					return;
				}
			}
		}
		public object	ElementFindEqual(object o)
		{
			for(int t=0;t<this.Count; t++)
			{
				if( o.Equals(this[t]))
					return this[t];
			}
			return null;
		}
		public bool ElementIsFirst(object o)
		{
			if( this.Count == 0 )
				return false;
			if( this[0] == o )
				return true;
			return false;
		}
		public bool ElementIsLast(object o)
		{
			if( this.Count == 0 )
				return false;
			if( this[this.Count-1] == o )
				return true;
			return false;
		}
		public void	ElementMoveDown(object o)
		{
			int iCount = this.Count;
			for(int t=0;t<iCount; t++)
			{
				if( o == this[t])
				{
					if( t < (iCount-1))
					{
						this.RemoveAt(t);
						this.Insert(t+1,o);
					}
					return;
				}
			}
		}
	}
}
