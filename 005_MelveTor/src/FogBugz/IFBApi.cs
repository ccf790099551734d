/*
 * Internal contract for a FogBugz API client covering login and logout, generic command calls, and
 * wrappers for categories, fix-fors, intervals, projects, search, work tracking, subscriptions and
 * case views. Most operations come in two forms: one returning a string and an X-prefixed one
 * returning XML as an XmlDocument or XmlNodeList. ApiCalled uses the ApiEvent delegate declared on
 * FogBugzApi.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace MelveTor.FogBugz
{
    interface IFBApi
    {
        event FogBugzApi.ApiEvent ApiCalled;

        void Login(string email, string password);
        void Logout();

        /// <summary>
        /// Each overload adds, in order, a string-keyed argument dictionary and then an array of
        /// dictionaries mapping names to byte arrays.
        /// </summary>
        string Cmd(string cmd);
        string Cmd(string cmd, Dictionary<string, string> args);
        string Cmd(string cmd, Dictionary<string, string> args, Dictionary<string, byte[]>[] files);

        string ListCategories();
        string ListFixFors(int ixProject);
        string ListIntervals(DateTime dtStart, DateTime dtEnd);
        /// <summary>
        /// ListProjects has a second overload that omits the onlyWritable argument.
        /// </summary>
        string ListProjects(bool onlyWritable);
        string ListProjects();

        string NewInterval(int ixBug, DateTime dtStart, DateTime dtEnd);

        /// <summary>
        /// Search overloads grow from the query alone, to query plus a columns string, to those
        /// plus a maximum count.
        /// </summary>
        string Search(string q, string cols);
        string Search(string q, string cols, int max);
        string Search(string q);

        /// <summary>
        /// StartWork takes a bug index, while StopWork takes none.
        /// </summary>
        string StartWork(int ixBug);
        string StopWork();

        string Subscribe(int ixBug, int ixWikiPage);
        string Unsubscribe(int ixBug, int ixWikiPage);

        string View(int ixBug);

        /// <summary>
        /// XCmd mirrors Cmd; overloads without an xPath argument return an XmlDocument, those with
        /// one return an XmlNodeList.
        /// </summary>
        XmlDocument XCmd(string cmd);
        XmlNodeList XCmd(string cmd, string xPath);
        XmlNodeList XCmd(string cmd, Dictionary<string, string> args, string xPath);
        XmlDocument XCmd(string cmd, Dictionary<string, string> args, Dictionary<string, byte[]>[] files);
        XmlDocument XCmd(string cmd, Dictionary<string, string> args);
        XmlNodeList XCmd(string cmd, Dictionary<string, string> args, Dictionary<string, byte[]>[] files, string xPath);

        XmlNodeList XListCategories();
        XmlNodeList XListFixFors(int ixProject);
        /// <summary>
        /// Only the XML form of interval listing takes an extra ixBug argument.
        /// </summary>
        XmlNodeList XListIntervals(DateTime dtStart, DateTime dtEnd, int ixBug);
        XmlNodeList XListIntervals(DateTime dtStart, DateTime dtEnd);
        XmlNodeList XListProjects();
        XmlNodeList XListProjects(bool onlyWritable);

        XmlDocument XNewInterval(int ixBug, DateTime dtStart, DateTime dtEnd);

        XmlNodeList XSearch(string q, string cols, int max);
        XmlNodeList XSearch(string q);
        XmlNodeList XSearch(string q, string cols);

        XmlDocument XStartWork(int ixBug);
        XmlDocument XStopWork();

        XmlDocument XSubscribe(int ixBug, int ixWikiPage);
        XmlDocument XUnsubscribe(int ixBug, int ixWikiPage);

        XmlDocument XView(int ixBug);
    }
}
