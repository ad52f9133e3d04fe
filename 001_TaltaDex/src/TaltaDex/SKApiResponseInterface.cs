/*
 * Extends the response contract with API-level ExceptionRes errors, kept apart from the base
 * List<Exception>. It also parses a JSON body from a string or a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;

namespace TaltaDex
{
    public interface SKApiResponseInterface : SKResponseInterface
    {
        
        Boolean hasResExceptions();

        List<ExceptionRes> getResExceptions();

        ExceptionRes getFirstResException();

        void setExceptions(List<ExceptionRes> exceptions);

        void addException(ExceptionRes exception);

        void addExceptions(List<ExceptionRes> exceptions);


        void parseJsonResponse (String jsonString);
        void parseJsonStream (Stream stream);

    }
}
