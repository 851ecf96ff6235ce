/*
 * Holds search results built from a WikipediaContext and offers two static searches over it, plus
 * an instance-based background search. The open search matches case-insensitively on part of the
 * keyword and caps results at count. The keyword search needs an exact keyword match and returns
 * an empty list on any exception. The asynchronous search runs the keyword search on a delegate
 * worker thread and refills WikipediaSearchItems in place. It then clears the busy flag and raises
 * OnWikipediaSearchCompleted through the AsyncOperation, and each instance allows only one search
 * at a time.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Quarevel.SELLARIO.General.Infrastructure
{
	public class WikipediaResult
	{
		string _Title = string.Empty;
		string _Description = string.Empty;
		Uri _Url = null;
		Uri _ImageUrl = null;
		string _Keyword = string.Empty;

		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		public Uri Url
		{
			get { return _Url; }
			set { _Url = value; }
		}
		public Uri ImageUrl
		{
			get { return _ImageUrl; }
			set { _ImageUrl = value; }
		}
		public string Keyword
		{
			get { return _Keyword; }
			set { _Keyword = value; }
		}

		public static List<WikipediaResult> WikipediaOpenSearch(string matchcode,int count = 100)
		{
			var context = new WikipediaContext();
			// Both sides are lowercased, so matchcode "Ber" matches keyword "berlin"; Take runs
			// after Select and keeps at most count results.
			var wikiresult = context.OpenSearch.Where(wikipedia => wikipedia.Keyword.ToLower().Contains(matchcode.ToLower()))
				.Select(wikipedia => new WikipediaResult
				{
					Title = wikipedia.Text, 
					Description = wikipedia.Description, 
					Url = wikipedia.Url,
					ImageUrl = wikipedia.ImageUrl,
					Keyword = wikipedia.Keyword,
				}).Take(count);
			return wikiresult.ToList();
		}

		public static List<WikipediaResult> WikipediaKeywordSearch(string matchcode, int count = 100)
		{
			try
			{
				var context = new WikipediaContext();
				// Exact, case-sensitive match; every match is returned, since count does not limit
				// this loop.
				var wikipedia = context.KeywordSearch.Where(w => w.Keyword == matchcode);
				var data = new List<WikipediaResult>();
				foreach(var item in wikipedia)
				{
					var result = new WikipediaResult
					{
						Title = item.Title,
						Description = Regex.Replace(item.Description, "<[^>]*>", string.Empty),
						Url = item.Url,
						Keyword = item.Keyword
					};
					data.Add(result);
				}
				return data;
			}
			catch(Exception)
			{
				// Any failure, including a null description reaching Regex.Replace, yields an
				// empty list rather than an exception.
				return new List<WikipediaResult>();
			}
		}

		#region Asynchronous Search

		private readonly Object _WikipediaSearchSync = new Object();
		private bool _IsWikipediaSearchRunning = false;
		private List<WikipediaResult> _WikipediaItems = new List<WikipediaResult>();
		//
		// Summary:
		//     Gets a value indicating whether a search is currently running.
		//
		// Returns:
		//     true if the control is currently busy; otherwise, false.
		public bool IsWikipediaSearchBusy
		{
			get { return _IsWikipediaSearchRunning; }
		}
		public List<WikipediaResult> WikipediaSearchItems
		{
			get { return _WikipediaItems; }
			set { _WikipediaItems = value; }
		}
		public event AsyncCompletedEventHandler OnWikipediaSearchCompleted;


		public void WikipediaSearchAsync(string matchcode, int count = 100)
		{
			WikipediaSearchDelegate worker = new WikipediaSearchDelegate(this.WikipediaSearchCall);
			AsyncCallback OperationCallback = new AsyncCallback(this.OnWikipediaSearchCompletedCallback);


			lock (_WikipediaSearchSync)
			{
				// Checked under the same lock that the completion callback uses, so two
				// overlapping searches on one instance cannot start.
				if(_IsWikipediaSearchRunning) throw new InvalidOperationException("The control is currently busy.");

				AsyncOperation async = AsyncOperationManager.CreateOperation(null);
				worker.BeginInvoke(matchcode, count, OperationCallback, async);

				// Set inside the lock after BeginInvoke; the callback must take this lock to clear
				// the flag, so it cannot clear it before it is set.
				_IsWikipediaSearchRunning = true;
			}
		}

		private delegate void WikipediaSearchDelegate(string matchcode, int count = 100);

		private void WikipediaSearchCall(string matchcode, int count = 100)
		{
			// Clears and fills the same list object callers read, so reading WikipediaSearchItems
			// during a run can show partial results.
			this.WikipediaSearchItems.Clear();
			foreach (var result in WikipediaKeywordSearch(matchcode, count))
			{
				this.WikipediaSearchItems.Add(result);
			}
		}
		
		private void OnWikipediaSearchCompletedCallback(IAsyncResult ar)
		{
			WikipediaSearchDelegate worker = (WikipediaSearchDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)ar).AsyncDelegate;            
			AsyncOperation async = (AsyncOperation)ar.AsyncState;

			// EndInvoke completes the delegate call and rethrows anything the worker threw.
			worker.EndInvoke(ar);

			lock (_WikipediaSearchSync)
			{
				_IsWikipediaSearchRunning = false;
			}

			// Always reports no error and no cancellation.
			AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(null, false, null);
			// Runs the handler on the synchronization context captured by CreateOperation and ends
			// the operation.
			async.PostOperationCompleted(delegate(object arg)
			{
				this.OnGoogleWikipediaSearchCompleted((AsyncCompletedEventArgs)arg);
			}, e);
		}

		protected virtual void OnGoogleWikipediaSearchCompleted(AsyncCompletedEventArgs e)
		{
			if (this.OnWikipediaSearchCompleted != null)
				this.OnWikipediaSearchCompleted(this, e);
		}

		#endregion
	}
}
