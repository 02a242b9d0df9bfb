/*
 * Request contract: an HTTP method, a FrogMethod name, conversion to Parameters, and loading from
 * a string dictionary.
 */
using System.Collections.Generic;
using LanroMex.OAuth;

namespace LanroMex.Api.Request.Requests
{
    public interface IBase
    {
        HttpMethod HttpMethod { get; }
        string FrogMethod { get; }

        Parameters GenerateParameters();
        void LoadDictionary(Dictionary<string, string> parameters);
    }
}
