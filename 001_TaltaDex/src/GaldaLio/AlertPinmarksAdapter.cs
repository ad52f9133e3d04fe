/*
 * Adapts an array of strings to list rows and restyles each row's built-in text view: the row
 * whose index equals the activity's rowSelectedForAlertPinmarks is drawn bold and the others
 * normal. A parallel color array picks the text color per row. A small holder class pairs a group
 * id string with a subgroup id string.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V4.App;
using Android.Webkit;
using Android.Views.InputMethods;
using Java.IO;
using Android.Provider;
using Android.Net;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics;
using Android.Graphics.Drawables;

using AppVociiOS;

using Debug = System.Diagnostics.Debug;
using Console = System.Console;
using File = System.IO.File;
using Directory = System.IO.Directory;
using Environment = System.Environment;
using FileNotFoundException = System.IO.FileNotFoundException;
using Path = System.IO.Path;
using Android.Support.V4.Content;
using Uri = Android.Net.Uri;
using Android.Runtime;
using System.Data.Common;
using Android.Gms.Common.Apis;
using Android.Locations;
using Android.Text;
using Android.Database;
using AndroidHUD;
using Android.Graphics.Pdf;
using Android.Text.Method;
using Java.Lang;
using Java.Util;
using Xamarin.Android.Net;
using static Android.Gms.Maps.GoogleMap;

namespace GaldaLio
{
    public class AlertPinmarksAdapter : ArrayAdapter<string>
    {

        /// <summary>
        /// Indexed by row position, so it must be at least as long as the items array, or GetView
        /// throws for the extra rows.
        /// </summary>
        Android.Graphics.Color[] colorOfText;
        MapActivity_v4 context;

        public AlertPinmarksAdapter(MapActivity_v4 context, int resource,
                string[] items, Android.Graphics.Color[] colorOfText)
            : base(context, resource, items)
        {

            this.colorOfText = colorOfText;
            this.context = context;

        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            // The base adapter may hand back a recycled convertView, so typeface and color are
            // both set on every branch below; otherwise a reused row could keep the previous row's
            // bold style or color.
            View view = base.GetView(position, convertView, parent);

            TextView textView = (TextView)view.FindViewById(Android.Resource.Id.Text1);

            if (position == context.rowSelectedForAlertPinmarks)
            {
                textView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            }
            else
            {
                textView.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
            }

            
           // Red acts only as a marker here: a red entry at position 2 draws row 2 in the
           // configured "mapscreen_dialog_parentpanel_color", not in red.
           if(colorOfText[position] == Android.Graphics.Color.Red)
            {
                textView.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
            }
            else
            {
                textView.SetTextColor(Android.Graphics.Color.Black);
            }

            return view;

        }

    }

    public class ParametersForAlertPinmarks
    {

        public string id_gruppo, id_subgruppo;

        public ParametersForAlertPinmarks(string id_gruppo, string id_subgruppo)
        {

            this.id_gruppo = id_gruppo;

            this.id_subgruppo = id_subgruppo;
        }

    }

}
