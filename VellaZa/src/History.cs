/*
 * Keeps up to ten navigation targets in the order they were added and moves a cursor through them
 * for back and forward steps. A cursor of -1 means the newest entry is current, and adding a
 * target puts the cursor back there.
 */
using System.Collections;

namespace VellaZa
{
	/// <summary>
	/// Summary description for History.
	/// </summary>
	public class History
	{
		protected ArrayList m_oArr = new ArrayList();
		protected int m_iCurr = -1;
		protected int m_iMaxStack = 10;

		public History()
		{
		}

		public void AddTarget(object o)
		{
			m_oArr.Add(o);

			m_iCurr = -1;

			if(m_oArr.Count > m_iMaxStack)
			{
				m_oArr.RemoveAt(0);
			}
		}

		public bool BackEnabled
		{
			get
			{
				bool b = false;
				if(m_oArr.Count > 0)
				{
					if(m_iCurr > 0 || (m_iCurr == -1 && m_oArr.Count > 1))
						b = true;
				}
				return b;
			}
		}

		public object NavigateBack()
		{
			// With A, B and C stored and the cursor at -1, the cursor first becomes 2 and then 1,
			// so B is returned.
			if(m_iCurr == -1)
				m_iCurr = m_oArr.Count - 1;
			if(m_iCurr > 0)
			{
				m_iCurr--;
				return m_oArr[m_iCurr];
			}
			return null;
		}

		public bool ForwardEnabled
		{
			get
			{
				bool b = false;
				if(m_oArr.Count > 0)
				{
					if(m_iCurr != -1 && m_iCurr < m_oArr.Count -1)
						b = true;
				}
				return b;
			}
		}

		public object NavigateForward()
		{
			if(m_iCurr == -1)
				return null;
			if(m_iCurr < m_oArr.Count -1)
			{
				m_iCurr++;
				return m_oArr[m_iCurr];
			}
			return null;
		}
	}
}
