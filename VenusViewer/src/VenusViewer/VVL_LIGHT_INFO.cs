/*
 * Wraps one natively allocated light record and exposes its fields as properties: light number,
 * on/off switch, light type, ambient, diffuse and specular RGBA components, spot exponent and
 * cutoff, three attenuation factors, and read-only spot direction and position. The constructor
 * allocates the record. Every accessor checks pLight first and falls back to a default when it is
 * null, so the object can still be read after Dispose without touching freed memory. GARBAGE and
 * UseDispose both release the record through VB_FreePrivMem and null the pointer, so repeated
 * Dispose calls release it at most once. Setters write straight into the native record, with no
 * validation beyond the narrowing casts on the integer fields.
 */
using System;

namespace VenusViewer
{
    //---------------------------------------------------------
    public class VVL_LIGHT_INFO : IDisposable
    {
        /// <summary>
        /// Owned native light record; every accessor treats null as "no light" and returns a
        /// default instead of throwing.
        /// </summary>
        public unsafe VD_LIGHT_NOTE_V2* pLight = null;

        /// <summary>
        /// Allocates the native light record (freed by Dispose).
        /// </summary>
        public unsafe VVL_LIGHT_INFO()
        {
            // The size passed is the struct's unmanaged size, and the result is kept in the public
            // pLight field, so callers can hand the same record to native code directly.
            pLight = (VD_LIGHT_NOTE_V2*)Module1.@new((uint)sizeof(VD_LIGHT_NOTE_V2));
        }

        /// <summary>
        /// Frees the record once and nulls the pointer, so a second call does nothing.
        /// </summary>
        unsafe private void GARBAGE()
        {
            // Because of this null check, VB_FreePrivMem is never handed a null pointer, and a
            // second call falls through with nothing to do.
            if (pLight!=null)
            {
                // Nulling pLight right after the release is what switches every accessor below to
                // its default value instead of reading freed memory.
                Module1.VB_FreePrivMem(pLight);
                pLight = null;
            }
        }

        /// <summary>
        /// Same release as GARBAGE; Dispose(false) lands here.
        /// </summary>
        unsafe private void UseDispose()
        {
            if (pLight != null)
            {
                // This is line for line the same as GARBAGE, so any change to how the record is
                // freed must be made in both methods.
                Module1.VB_FreePrivMem(pLight);
                pLight = null;
            }
        }

        /// <summary>
        /// Lightno is stored as a short, so the getter widens it to int without loss; for example,
        /// a stored 7 reads back as 7.
        /// </summary>
        unsafe public int LightNo
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->Lightno;
                }
                // -1 marks "no light record", distinct from any light number read from it.
                return -1;
            }
            // After Dispose this write is dropped silently, and no exception tells the caller. The
            // same holds for every setter in this class.
            set
            {
                if (pLight != null)
                {
                    // Narrowed to short; values outside the short range wrap silently.
                    pLight->Lightno = (short)value;
                }
            }
        }


        /// <summary>
        /// LightSw is a signed byte mapped onto VVL_FLAG by a plain cast, so a stored value with no
        /// matching enum member comes back as an unnamed VVL_FLAG value rather than as an error.
        /// </summary>
        unsafe public VVL_FLAG Switch
        {
            get
            {
                if (pLight != null)
                {
                    return (VVL_FLAG)pLight-> LightSw;
                }
                // With no record the light reads as switched off.
                return VVL_FLAG._OFF;
            }
            set
            {
                if (pLight != null)
                {
                    // Stored as a signed byte, so only enum values within sbyte range survive the
                    // round trip.
                    pLight-> LightSw = (sbyte)value;
                }
            }
        }

        unsafe public VVL_LIGHT_TYPE Type
        {
            get
            {
                if (pLight != null)
                {
                    // As with Switch, the cast does not check that the stored byte names a defined
                    // VVL_LIGHT_TYPE member.
                    return (VVL_LIGHT_TYPE)pLight->LightType;
                }
                // POSITION is the fallback type when no record is held.
                return VVL_LIGHT_TYPE.POSITION;
            }
            set
            {
                if (pLight != null)
                {
                    // Narrowed to sbyte like Switch.
                    pLight->LightType = (sbyte)value;
                }
            }
        }

        /// <summary>
        /// Colour and attenuation getters return 0 without a record; their setters are then no-ops.
        /// </summary>
        unsafe public double AmbientR
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlAmbR;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlAmbR = value;
                }
            }
        }

        /// <summary>
        /// Each colour channel is its own field, so setting one channel leaves the other three
        /// unchanged; a full colour change needs four writes.
        /// </summary>
        unsafe public double AmbientG
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlAmbG;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlAmbG = value;
                }
            }
        }

        unsafe public double AmbientB
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlAmbB;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlAmbB = value;
                }
            }
        }

        unsafe public double AmbientA
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlAmbA;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlAmbA = value;
                }
            }
        }

        /// <summary>
        /// Diffuse values are stored unclamped, so inputs such as 1.5 or -0.2 are kept exactly as
        /// given and read back unchanged.
        /// </summary>
        unsafe public double DiffuseR
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlDifR;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlDifR=value;
                }
            }
        }

        unsafe public double DiffuseG
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlDifG;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlDifG=value;
                }
            }
        }

        unsafe public double DiffuseB
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlDifB;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlDifB=value;
                }
            }
        }

        unsafe public double DiffuseA
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlDifA;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlDifA=value;
                }
            }
        }

        /// <summary>
        /// The specular channels map one to one onto GlSpcR through GlSpcA, with the same null
        /// fallback of 0 as the other colours.
        /// </summary>
        unsafe public double SpeculrR
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpcR;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpcR=value;
                }
            }
        }

        unsafe public double SpeculrG
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpcG;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpcG=value;
                }
            }
        }

        unsafe public double SpeculrB
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpcB;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpcB=value;
                }
            }
        }

        unsafe public double SpeculrA
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpcA;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpcA=value;
                }
            }
        }

        /// <summary>
        /// SpotExp and SpotCutAngle pass values through untouched, and no range is enforced here,
        /// so any limits must be applied by the caller.
        /// </summary>
        unsafe public double SpotExp
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpotExp;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpotExp=value;
                }
            }
        }

        unsafe public double SpotCutAngle
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpotCut;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlSpotCut=value;
                }
            }
        }

        /// <summary>
        /// A 0 read from any of the three attenuation factors can mean either a stored zero or a
        /// released record, so check pLight for null when the difference matters.
        /// </summary>
        unsafe public double ConstAtten
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlConstAtt;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlConstAtt= value;
                }
            }
        }

        unsafe public double LinearAtten
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlLinAtt;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlLinAtt = value;
                }
            }
        }

        unsafe public double QuadricAtten
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlQuadAtt;
                }
                return 0;
            }
            set
            {
                if (pLight != null)
                {
                    pLight->GlQuadAtt=value;
                }
            }
        }

        /// <summary>
        /// Spot direction and position are read-only here; they can only be changed through the
        /// native record.
        /// </summary>
        unsafe public double SpotDirU
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpotDirU;
                }
                return 0;
            }
        }

        /// <summary>
        /// U, V and N are returned exactly as stored, and nothing here normalises the direction.
        /// For example, a stored (0, 0, 2) reads back with length 2.
        /// </summary>
        unsafe public double SpotDirV
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpotDirV;
                }
                return 0;
            }
        }

        unsafe public double SpotDirN
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlSpotDirN;
                }
                return 0;
            }
        }

        /// <summary>
        /// Position has no setter either, and once the record has been released all three
        /// coordinates read as the origin (0, 0, 0).
        /// </summary>
        unsafe public double LightPosX
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlPosX;
                }
                return 0;
            }
        }

        unsafe public double LightPosY
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlPosY;
                }
                return 0;
            }
        }

        unsafe public double LightPosZ
        {
            get
            {
                if (pLight != null)
                {
                    return pLight->GlPosZ;
                }
                return 0;
            }
        }

        //---------------------------------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Disposing)
        {
            // Both branches release the same memory; the managed path returns early so the release
            // never runs twice.
            if (_Disposing)
            {
                // GARBAGE nulls pLight, so a later call to Dispose(true) or Dispose(false) finds
                // null and frees nothing.
                GARBAGE();
                return;
            }
            UseDispose();
      }
    //---------------------------------------------------------

        public void Dispose()
        {
            // Finalization is suppressed only after the release, so a throw inside Dispose still
            // leaves the finalizer queued.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
