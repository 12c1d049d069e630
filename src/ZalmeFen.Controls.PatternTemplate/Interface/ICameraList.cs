/*
 * Declares one call that initializes from a list of camera models.
 */
using System.Collections.Generic;

namespace ZalmeFen.Controls.PatternTemplate.Interface
{
    public interface ICameraList
    {
        void CamInit(List<CameraModel> imodel);
    }
}
