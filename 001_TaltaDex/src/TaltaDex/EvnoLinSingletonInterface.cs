/*
 * Contract exposing a settable current SKUser, an SKGenericEJBFacade, and full URLs for CMS image
 * names.
 */
using System;

namespace TaltaDex
{
    public interface EvnoLinSingletonInterface
    {
        void setUser(SKUser user);
        SKUser getUser();

        SKGenericEJBFacade GetFacade();

        String GetFullUrlForCmsImage(String imageName);
    }
}
