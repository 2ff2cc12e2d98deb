/*
 * Stand-in for the native "H264Decoder" library that the SX-series driver calls through
 * DllImport (src/Ssi/Driver/SXSeries/H264Decoder.cs). The original library cannot be had;
 * this one has the same three exported functions and hands the work to FFmpeg's libavcodec
 * (decoding) and libswscale (pixel conversion), as packaged by Debian.
 *
 *   void *InitDecoder(void);
 *   int   DecodeFrame(void *hDecoder, const uint8_t *nextFrame, int size,
 *                     uint8_t *argbBuffer, int argb_size, int *width, int *height);
 *   void  CloseDecoder(void *hDecoder);
 *
 * DecodeFrame takes one H.264 access unit in Annex-B form (start codes; SPS/PPS in-band before
 * the first picture). When a picture comes out it writes it to argbBuffer as 32-bit pixels,
 * top-down, no row padding, bytes B, G, R, A (A = 255) -- the layout of a 32-bit BI_RGB bitmap,
 * which is what the C# side wraps in a BMP header -- sets *width and *height, and returns the
 * number of bytes written (width * height * 4). It returns 0 when no picture came out yet, and
 * a negative value on error; it never writes more than argb_size bytes.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#include <libavcodec/avcodec.h>
#include <libavutil/frame.h>
#include <libavutil/imgutils.h>
#include <libavutil/log.h>
#include <libswscale/swscale.h>

#define EXPORT __attribute__((visibility("default")))

/* Error codes returned by DecodeFrame. */
#define H264_ERR_ARGS      -1 /* null handle or buffer, or a negative size */
#define H264_ERR_NOMEM     -2 /* an allocation failed */
#define H264_ERR_DECODE    -3 /* libavcodec rejected the data */
#define H264_ERR_TOO_SMALL -4 /* the picture does not fit in argb_size bytes (*width, *height set) */
#define H264_ERR_CONVERT   -5 /* libswscale failed */

typedef struct Decoder
{
    AVCodecContext *ctx;
    AVPacket *packet;
    AVFrame *frame;            /* newest decoded picture, as the decoder gives it */
    AVFrame *next;             /* receives from the decoder (receiving clears it first) */
    AVFrame *bgra;             /* converted picture, own padded buffer */
    struct SwsContext *sws;
} Decoder;

EXPORT void CloseDecoder(void *hDecoder);

EXPORT void *InitDecoder(void)
{
    const AVCodec *codec = avcodec_find_decoder(AV_CODEC_ID_H264);
    if (!codec)
        return NULL;

    /* Keep FFmpeg's messages off stderr (a stream joined between key frames logs an error per
       access unit); failures come back as DecodeFrame's return value instead. */
    if (av_log_get_level() > AV_LOG_FATAL)
        av_log_set_level(AV_LOG_FATAL);

    Decoder *d = calloc(1, sizeof *d);
    if (!d)
        return NULL;
    d->ctx = avcodec_alloc_context3(codec);
    d->packet = av_packet_alloc();
    d->frame = av_frame_alloc();
    d->next = av_frame_alloc();
    d->bgra = av_frame_alloc();
    if (!d->ctx || !d->packet || !d->frame || !d->next || !d->bgra)
    {
        CloseDecoder(d);
        return NULL;
    }

    /* One access unit in, its picture out: no reordering delay, no frame threads. */
    d->ctx->flags |= AV_CODEC_FLAG_LOW_DELAY;
    d->ctx->thread_count = 1;
    if (avcodec_open2(d->ctx, codec, NULL) < 0)
    {
        CloseDecoder(d);
        return NULL;
    }
    return d;
}

/* Converts d->frame to BGRA in d->bgra and copies it, unpadded, to out. */
static int convert(Decoder *d, uint8_t *out, int out_size, int *width, int *height)
{
    AVFrame *src = d->frame;
    int w = src->width, h = src->height;

    *width = w;
    *height = h;
    if (w <= 0 || h <= 0)
        return H264_ERR_DECODE;
    int need = av_image_get_buffer_size(AV_PIX_FMT_BGRA, w, h, 1);
    if (need < 0 || need > out_size)
        return H264_ERR_TOO_SMALL;

    d->sws = sws_getCachedContext(d->sws, w, h, (enum AVPixelFormat)src->format,
                                  w, h, AV_PIX_FMT_BGRA, SWS_BILINEAR, NULL, NULL, NULL);
    if (!d->sws)
        return H264_ERR_CONVERT;

    if (d->bgra->width != w || d->bgra->height != h || !d->bgra->data[0])
    {
        av_frame_unref(d->bgra);
        d->bgra->format = AV_PIX_FMT_BGRA;
        d->bgra->width = w;
        d->bgra->height = h;
        if (av_frame_get_buffer(d->bgra, 0) < 0)
            return H264_ERR_NOMEM;
    }

    /* Scale into the frame's own (padded, aligned) buffer, so libswscale can never write past
       the caller's buffer; then copy the rows out tightly packed. */
    if (sws_scale(d->sws, (const uint8_t *const *)src->data, src->linesize, 0, h,
                  d->bgra->data, d->bgra->linesize) != h)
        return H264_ERR_CONVERT;
    int n = av_image_copy_to_buffer(out, out_size, (const uint8_t *const *)d->bgra->data,
                                    d->bgra->linesize, AV_PIX_FMT_BGRA, w, h, 1);
    return n < 0 ? H264_ERR_CONVERT : n;
}

/* Takes every picture the decoder has ready and keeps the newest in d->frame.
   Returns 1 if there was one, 0 if none, a negative AVERROR on a decoding error. */
static int receive_all(Decoder *d)
{
    int got = 0;
    for (;;)
    {
        int ret = avcodec_receive_frame(d->ctx, d->next);
        if (ret == AVERROR(EAGAIN) || ret == AVERROR_EOF)
            return got;
        if (ret < 0)
            return ret;
        av_frame_unref(d->frame);
        av_frame_move_ref(d->frame, d->next);
        got = 1;
    }
}

EXPORT int DecodeFrame(void *hDecoder, const uint8_t *nextFrame, int size,
                       uint8_t *argbBuffer, int argb_size, int *width, int *height)
{
    Decoder *d = hDecoder;
    if (!d || !nextFrame || size < 0 || !argbBuffer || argb_size < 0 || !width || !height)
        return H264_ERR_ARGS;
    if (size == 0)
        return 0;

    /* libavcodec reads up to AV_INPUT_BUFFER_PADDING_SIZE bytes past the data, so the access
       unit is copied into a padded packet buffer. */
    av_packet_unref(d->packet);
    if (av_new_packet(d->packet, size) < 0)
        return H264_ERR_NOMEM;
    memcpy(d->packet->data, nextFrame, (size_t)size);

    int got = 0;
    int ret = avcodec_send_packet(d->ctx, d->packet);
    if (ret == AVERROR(EAGAIN))
    {
        /* Output is pending: take it, then hand the packet in again. */
        got = receive_all(d) > 0;
        ret = avcodec_send_packet(d->ctx, d->packet);
    }
    av_packet_unref(d->packet);
    if (ret < 0 && ret != AVERROR(EAGAIN))
        return H264_ERR_DECODE;

    ret = receive_all(d);
    if (ret < 0 && !got)
        return H264_ERR_DECODE;
    got |= ret > 0;
    if (!got)
        return 0;
    return convert(d, argbBuffer, argb_size, width, height);
}

EXPORT void CloseDecoder(void *hDecoder)
{
    Decoder *d = hDecoder;
    if (!d)
        return;
    sws_freeContext(d->sws);
    av_frame_free(&d->bgra);
    av_frame_free(&d->next);
    av_frame_free(&d->frame);
    av_packet_free(&d->packet);
    avcodec_free_context(&d->ctx);
    free(d);
}
