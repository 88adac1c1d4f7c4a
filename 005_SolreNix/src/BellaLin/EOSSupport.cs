/*
 * Declares the per-model subclasses of CameraModel. Each inherits CameraModel's behaviour; only
 * the unknown-model class and K302 override a capability flag.
 */
namespace BellaLin
{
    /// <summary>
    /// Has no members and no base class.
    /// </summary>
    class SupportCameraModel
    {
    }

    /// <summary>
    /// Used for a model that is not recognised. It reports no PelneZa web service support.
    /// </summary>
    class CameraModelUnknown : CameraModel
    {
        public override bool IsSupportPelneZaWebServise
        {
            get
            {
                return false;
            }
        }
    }


    class CameraModelK302 : CameraModel
    {
        /// <summary>
        /// K302 reports no EFS support, while the other K models keep CameraModel's value.
        /// </summary>
        public override bool IsSupportEFS
        {
            get
            {
                return false;
            }
        }
    }

    class CameraModelK325 : CameraModel
    {
    }

    class CameraModelK355 : CameraModel
    {
    }

    class CameraModelK347 : CameraModel
    {
    }

    class CameraModelK393 : CameraModel
    {
    }

    class CameraModelK350 : CameraModel
    {
    }

    class CameraModelK404 : CameraModel
    {
    }

    class CameraModelK349 : CameraModel
    {
    }

    class CameraModelK405 : CameraModel
    {
    }

    class CameraModelK408 : CameraModel
    {
    }

    class CameraModelK406 : CameraModel
    {
    }

    class CameraModelK417 : CameraModel
    {
    }

    class CameraModelK422 : CameraModel
    {
    }

    class CameraModelK432 : CameraModel
    {
    }

    class CameraModelK424 : CameraModel
    {
    }

}
