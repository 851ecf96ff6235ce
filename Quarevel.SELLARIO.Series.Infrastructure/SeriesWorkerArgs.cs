using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Common data of every Series worker event, as SeriesGlobalContext.RunWorker hands it on: the
    /// command string, the object and GUID it concerns, an optional type, a page number and a free
    /// parameter. A handler sets Handled so that later handlers of the same event can skip it.
    /// </summary>
    public class SeriesWorkerArgs : EventArgs
    {
        public SeriesWorkerArgs(string command, object dataObject, Guid guid, Type type, int page, string parameter)
        {
            Command = command;
            DataObject = dataObject;
            GUID = guid;
            Type = type;
            Page = page;
            Parameter = parameter;
        }

        public string Command { get; private set; }
        public object DataObject { get; private set; }
        public Guid GUID { get; private set; }
        public Type Type { get; private set; }
        public int Page { get; private set; }
        public string Parameter { get; private set; }
        public bool Handled { get; set; }
    }
}
