/*
 * Mirrors two Google Maps Geocoding API value sets: location precision types and response status
 * codes.
 */
using System.Xml.Serialization;
using System.Json;

namespace TaltaDex
{
	public enum GeocodeResponseResultGeometryLocationType {
		ROOFTOP,
		RANGE_INTERPOLATED,
		GEOMETRIC_CENTER,
		APPROXIMATE
	};

	public enum GeocodeResponseStatusCode {
		OK,
		ZERO_RESULTS,
		OVER_QUERY_LIMIT,
		REQUEST_DENIED,
		INVALID_REQUEST
	};
}
