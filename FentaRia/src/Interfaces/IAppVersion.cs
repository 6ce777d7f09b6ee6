/*
 * Contract that returns the app's version and build numbers as strings.
 */
using System;

namespace FentaRia.Interfaces
{
    public interface IAppVersion
    {
        String GetVersionNumber();

        String GetBuildNumber();
    }
}
