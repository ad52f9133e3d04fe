/*
 * Holds a coordinate pair stamped with the local creation time, and gives the haversine distance
 * to another point on a sphere of radius 6,371,000 m.
 */
using System;

namespace TaltaDex
{
	public class SKLocation {
		public double latitude { get; set; }
		public double longitude { get; set; }
		public DateTime timestamp { get; set; }

		public SKLocation(double latitude, double longitude){
			this.latitude = latitude;
			this.longitude = longitude;
			timestamp = DateTime.Now;
		}

		/// <summary>
		/// Great-circle (haversine) distance in metres from this location to the given coordinates.
		/// </summary>
		public double distanceFromCoordinates(double lat, double lon){
			const double R = 6371000, rad = Math.PI / 180;
			double dLat = (lat - latitude) * rad, dLon = (lon - longitude) * rad;
			double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(latitude * rad) * Math.Cos(lat * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
			// Math.Min keeps rounding from passing 1 into Asin; one degree of latitude gives about
			// 111,195 m.
			return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
		}
	}
}
