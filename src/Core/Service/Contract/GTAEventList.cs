/*
 * Holds server or validation events, tallies them by class, and offers helpers that build an
 * event, append it and hand it back. Validators add events through the Create methods and then
 * read Errors to decide whether to fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GTA.Core.Service.Contract
{
	public class GTAEventList: List<GTAEvent>
	{
		public int Errors
		{
			get	{return GetErrorCount ();}
		}

		public int Warnings
		{
			get	{return GetWarningCount ();}
		}

		public int Infos
		{
			get	{return GetInfoCount ();}
		}

		/// <summary>
		/// Scans the whole list on each call, so Errors, Warnings and Infos are recomputed on every
		/// read and always match the current contents.
		/// </summary>
		protected int GetErrorCount()
		{
			return this.Where(e => e.EventClass == EventClass.Error).Count();
		}

		protected int GetWarningCount()
		{
			return this.Where(e => e.EventClass == EventClass.Warning).Count();
		}

		protected int GetInfoCount()
		{
			return this.Where(e => e.EventClass == EventClass.Information).Count();
		}
				
		protected GTAEvent CreateEvent(EventClass eventClass, string typeId, string message, string reference = "")
		{
			var e = new GTAEvent(eventClass, typeId, message, reference);
			Add(e);
			return e;
		}
		
		public GTAEvent CreateErrorEvent(string typeId, string message, string reference = "")
		{
			return CreateEvent (EventClass.Error, typeId, message, reference);
		}
		
		public GTAEvent CreateWarningEvent(string typeId, string message, string reference = "")
		{
			return CreateEvent (EventClass.Warning, typeId, message, reference);
		}

		public GTAEvent CreateInfoEvent(string typeId, string message, string reference = "")
		{
			return CreateEvent (EventClass.Information, typeId, message, reference);
		}
	}
}
