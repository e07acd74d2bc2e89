/*
 * Holds the mutable state of one named session: search settings, paging and scroll position,
 * processing flags, the settings object, and lists of targets, results, logs and ids, plus three
 * counters. The constructor fills every member with a starting value. SetData later replaces the
 * results and logs together and stamps LastUpdate in UTC.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
	public class AppSession
	{
		public string Code { get; set; }

		public string Name { get; set; }

		public string LastProcess { get; set; }

		public string SearchKeyword { get; set; }

		public string Category { get; set; }

		public int TargetLimit { get; set; }

		public bool IsDebug { get; set; }

		public bool IsLoadImage { get; set; }

		public int Page { get; set; }

		public int ScrollKe { get; set; }

		public bool IsProcessing { get; set; }

		public bool IsStopScroll { get; set; }

		public AppSettings Cfg { get; set; }

		public System.Collections.Generic.List<LeadTarget> Targets { get; set; }

		public System.Collections.Generic.List<Lead> Results { get; set; }

		public System.Collections.Generic.List<Log> Logs { get; set; }

		public System.Collections.Generic.List<string> ListIds { get; set; }

		public System.Collections.Generic.List<string> ListIdsStr { get; set; }

		public int JmlInsert { get; set; }

		public int JmlUpdate { get; set; }

		public int JmlIgnored { get; set; }

		public DateTime LastUpdate { get; set; }

		/// <summary>
		/// Page and ScrollKe start at 1 rather than 0. Every list starts empty, never null, so
		/// callers can add to them without checks.
		/// </summary>
		public AppSession(string code, string name, AppSettings cfg)
		{
			Code = code;
			Name = name;
			LastProcess = "";
			SearchKeyword = "";
			Category = global::Module1.SERT("瞨鄌", 1566898975);
			TargetLimit = 10;
			IsDebug = false;
			IsLoadImage = false;
			Page = 1;
			ScrollKe = 1;
			IsProcessing = false;
			IsStopScroll = false;
			Cfg = cfg;
			Targets = new System.Collections.Generic.List<LeadTarget>();
			Results = new System.Collections.Generic.List<Lead>();
			Logs = new System.Collections.Generic.List<Log>();
			ListIds = new System.Collections.Generic.List<string>();
			ListIdsStr = new System.Collections.Generic.List<string>();
			JmlInsert = 0;
			JmlUpdate = 0;
			JmlIgnored = 0;
			LastUpdate = DateTime.UtcNow;
		}

		/// <summary>
		/// Both lists are stored by reference, not copied, so later changes the caller makes to
		/// them show here. A null argument is stored as is.
		/// </summary>
		public void SetData(System.Collections.Generic.List<Lead> results, System.Collections.Generic.List<Log> logs)
		{
			Results = results;
			Logs = logs;
			LastUpdate = DateTime.UtcNow;
		}
	}
}
