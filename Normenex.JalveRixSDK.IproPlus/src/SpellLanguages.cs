/*
 * Wraps the engine's spell-language collection COM object in a disposable managed class. Count and
 * GetItem read the live collection. GetItem and GetEngine turn each returned COM interface into a
 * new managed wrapper, and GetEnumerator hands the engine's enumerator to SpellLanguageEnumerator.
 * Every member works through pInterface, which Dispose releases and sets to null, so any call
 * after disposal dereferences null.
 */
#define DEBUG
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Normenex.JalveRix.CSDK.IproPlus
{
	public class SpellLanguages : IproPlusClass, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and cleared by either release path; all members dereference
		/// it without a null check.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal ISpellLanguages pInterface;

		[DebuggerBrowsable(DebuggerBrowsableState.Never), EditorBrowsable(EditorBrowsableState.Never)]
		internal override object IproPlusInterface
		{
			get
			{
				return pInterface;
			}
		}

		internal SpellLanguages(object p)
		{
			this.strStack = null;
			// A failed cast throws InvalidCastException here, before CDebugObjects sees the
			// object.
			this.pInterface = (ISpellLanguages)p;
			CDebugObjects.Debug(this);
		}

		private void ReleaseInterface()
		{
			try
			{
				if (this.pInterface != null)
				{
					Marshal.ReleaseComObject(this.pInterface);
				}
			}
			catch
			{
			}
			finally
			{
				this.pInterface = null;
			}
		}

		private void TraceAndReleaseInterface()
		{
			if (this.strStack != null)
			{
				Debug.Write(this.strStack);
			}
			try
			{
				if (this.pInterface != null)
				{
					Marshal.ReleaseComObject(this.pInterface);
				}
			}
			catch
			{
			}
			finally
			{
				this.pInterface = null;
			}
		}

		/// <summary>
		/// A public GetEnumerator is enough for foreach to work on this class, even though it does
		/// not declare IEnumerable.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return new SpellLanguageEnumerator(this.pInterface.GetEnumerator());
		}

		public void GetItem(int Index, out SpellLanguage SpellLanguage)
		{
			SpellLanguage spellLanguage;
			ISpellLanguage item = this.pInterface[Index];
			if (item != null)
			{
				spellLanguage = new SpellLanguage(item);
			}
			else
			{
				spellLanguage = null;
			}
			SpellLanguage = spellLanguage;
		}

		public int Count
		{
			get
			{
				return this.pInterface.Count;
			}
		}

		public void GetEngine(out Engine Engine)
		{
			Engine engine;
			IEngine item = this.pInterface.Engine;
			if (item != null)
			{
				engine = new Engine(item);
			}
			else
			{
				engine = null;
			}
			Engine = engine;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseInterface();
			}
			else
			{
				this.TraceAndReleaseInterface();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
