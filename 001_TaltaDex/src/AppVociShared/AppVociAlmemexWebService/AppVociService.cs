/*
 * Declares completion callback types for the hello, getDb and InsertMobile_log_Service web calls.
 * Each one gets the sender and its own completed-event arguments, and warning 1591 (missing XML
 * docs) is muted around them.
 */
#pragma warning disable 1591

namespace AppVociShared.AppVociAlmemexWebService {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    public delegate void helloCompletedEventHandler(object sender, helloCompletedEventArgs args);

    public delegate void getDbCompletedEventHandler(object sender, getDbCompletedEventArgs args);
    public delegate void InsertMobile_log_ServiceCompletedEventHandler(object sender, InsertMobile_log_ServiceCompletedEventArgs args);
}

#pragma warning restore 1591
