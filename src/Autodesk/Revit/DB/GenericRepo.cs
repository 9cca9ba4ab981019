using System;

namespace Autodesk.Revit.DB
{
	public partial class GenericRepo
	{
		public virtual bool MoveNext()
		{
			bool result = this.m_proxy.MoveNext();
			GC.KeepAlive(this);
			return result;
		}

		public virtual void Reset()
		{
			this.m_proxy.Reset();
			GC.KeepAlive(this);
		}

		internal string GetKey()
		{
			string result = this.m_proxy.GetKey();
			GC.KeepAlive(this);
			return result;
		}

		internal string GetValue()
		{
			string result = this.m_proxy.GetValue();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// A new repo over a new iterator proxy, which keeps this repo alive. foreach disposes the
		/// enumerator it gets, so handing out this would dispose the repo itself.
		/// </summary>
		internal GenericRepo GetGenericRepoIterator()
		{
			GenericRepo result = new GenericRepo(this.m_proxy.GetGenericRepoIterator());
			result.SetReference(this);
			GC.KeepAlive(this);
			return result;
		}
	}
}
